using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sound button on "AudioEffect": each change flips the sound and the button's sprite.
/// </summary>
public class SoundTextureChanger : MonoBehaviour
{
    public Sprite SoundOn;
    public Sprite SoundOff;

    public void ChangeTexture()
    {
        StaticVariables.sv_soundOff = !StaticVariables.sv_soundOff;
        AudioListener.volume = StaticVariables.sv_soundOff ? 0 : 1;
        GetComponent<Image>().sprite = StaticVariables.sv_soundOff ? SoundOff : SoundOn;
    }
}
