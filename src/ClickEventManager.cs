using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class routes UI clicks by the name of the clicked object
/// </summary>
public class ClickEventManager : MonoBehaviour
{  
        #region Private Static Variables

        private static SoundTextureChanger _sounds;

        #endregion
 
    private static System.Collections.Generic.Dictionary<string,int> om;
 
        #region BuildInFunctions

        /// <summary>
        /// The static sound reference is filled here, so a "SoundButton" click routed before this
        /// Start runs, or with no object named "AudioEffect", throws.
        /// </summary>
        private void Start()
        {
            //Load the sound effect GameObject
            _sounds = GameObject.Find("AudioEffect").GetComponent<SoundTextureChanger>();

        }
 
        #endregion
 
        #region Static Voids
        /// <summary>
        /// This function will accept a string with the name of the game object you click
        /// </summary>
        public static void CheckGUIClick(string clickedGUI)
        {
            if (clickedGUI == null)
            {
                return;
            }
            Debug.Log(clickedGUI);
 
            // Matching is exact and case-sensitive; any other name is only logged.
            switch (clickedGUI)
            {
               
                    //If we click any Sound Buttons
                    case "SoundButton":
                        _sounds.ChangeTexture();
                        break;
                    
            }
        }
 
 
        #endregion
 
 
}
