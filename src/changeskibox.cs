/*
 * Cycles the camera's Skybox material every 5 seconds through themes, starting at index 0 and then
 * looping 1, 2, 3, 1, so index 0 appears only once and themes needs at least four entries.
 */
using UnityEngine;

public class changeskibox : MonoBehaviour
{
    Material boxe;
    public Material[] themes;

    // Start is called before the first frame update
    void Start()
    {

        Material b = themes[0];
        gameObject.GetComponent<Camera>().GetComponent<Skybox>().material = b;
        boxe = b;
        // Invoke finds methods by their name string, so renaming any step breaks the chain.
        Invoke("onetheme", 5f);

    }
    void onetheme()
    {
        Material b = themes[1];
        gameObject.GetComponent<Camera>().GetComponent<Skybox>().material = b;
        boxe = b;
        Invoke("twotheme", 5f);
    }
    void twotheme()
    {
        Material b = themes[2];
        gameObject.GetComponent<Camera>().GetComponent<Skybox>().material = b;
        boxe = b;
        Invoke("threetheme", 5f);
    }
    void threetheme()
    {
        Material b = themes[3];
        gameObject.GetComponent<Camera>().GetComponent<Skybox>().material = b;
        boxe = b;
        Invoke("onetheme", 5f);
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
