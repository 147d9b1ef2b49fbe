/*
 * Halts an AI car while a raycast from its front finds another vehicle within 50 units, and
 * resumes it once the ray hits nothing. A stop also schedules the parent object's deactivation
 * after 10 seconds, which StartMe cancels.
 */
using UnityEngine;
using UnityEngine.AI;
public class checkForRendering1 : MonoBehaviour
{
    Transform target;



    // Start is called before the first frame update
    void Start()
    {
        target = transform;
    }
    public void StopMe()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.isStatic = true;
        gameObject.GetComponent<AICarScript>().enabled = false;
        gameObject.GetComponent<AICarScript>().makeMeStop();
        print("......................");
        // Repeated StopMe calls each queue another removal, and CancelInvoke in StartMe clears
        // them all.
        Invoke("tryingToRemoveMe",10f);
    }
    void tryingToRemoveMe()
    {
        transform.parent.gameObject.SetActive(false);
    }
    public void StartMe()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        gameObject.isStatic = false;
        gameObject.GetComponent<AICarScript>().enabled = true;
        gameObject.GetComponent<AICarScript>().makeMeMove();
        CancelInvoke("tryingToRemoveMe");
    }



    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(transform.position, transform.forward * 10f, Color.red);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 50f))
        {


            // && binds tighter than ||, so the isKinematic check guards only the mainBus tag, and
            // Vehicle or AIcars hits call StopMe on every frame.
            if (hit.transform.tag == "Vehicle" || hit.transform.tag == "AIcars" || hit.transform.tag == "mainBus" && gameObject.GetComponent<Rigidbody>().isKinematic == false)
            {
                StopMe();
                print("testing____________________");
            }

        }
        else
        {
            if (gameObject.GetComponent<Rigidbody>().isKinematic == true)
                StartMe();
        }


    }
}
