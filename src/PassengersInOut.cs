/*
 * Moves three groups of scene passengers, found by tag at startup, into and out of the vehicle
 * with iTween. A stop number from 0 to 2 picks the group, and any other value matches no group.
 * GoIntoShip staggers each passenger toward a point local to the vehicle and parents it there. The
 * last arrival's completion callback then calls MensAbsent to hide the whole group. BackFromShip
 * first calls MensPresent to reactivate that group, then staggers it back out.
 */
using UnityEngine;

public class PassengersInOut : MonoBehaviour
{
  /// <summary>
  /// Set in Awake to the latest instance to wake, so other scripts can call it.
  /// </summary>
  public static PassengersInOut Instance;
  private GameObject Player;
  /// <summary>
  /// Filled in Awake from the Passenger tag; Chars1 and Chars2 come from the Passenger_stop2 and
  /// Passenger_stop3 tags and match stop numbers 1 and 2.
  /// </summary>
  public GameObject[] Chars;
  public GameObject[] Chars1;
  public GameObject[] Chars2;
  void Awake()
  {
    Instance = this;
    // An object tagged Vehicle must exist when this runs; otherwise the .gameObject access on a
    // null result throws.
    Player = GameObject.FindGameObjectWithTag("Vehicle").gameObject;
    if (GameObject.FindGameObjectsWithTag("Passenger") != null)
    {
      Chars = GameObject.FindGameObjectsWithTag("Passenger");
    }
    if (GameObject.FindGameObjectsWithTag("Passenger_stop2") != null)
    {
      Chars1 = GameObject.FindGameObjectsWithTag("Passenger_stop2");
    }
    if (GameObject.FindGameObjectsWithTag("Passenger_stop3") != null)
    {
      Chars2 = GameObject.FindGameObjectsWithTag("Passenger_stop3");
    }
  }
  void Start()
  {
  }

  public void GoIntoShip(int stopNo = 0)
  {
    float j = 0;
    if (stopNo == 0)
    {
      for (int i = 0; i < Chars.Length; i++)
      {
        // A time of 0 snaps each passenger to face 270 degrees about local y before it moves.
        iTween.RotateTo(Chars[i].gameObject, iTween.Hash("x", 0.0f, "y", 270f, "z", 0.0f, "time", 0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Each passenger starts one sixth of a second after the previous one, since i and j both
        // rise by one per loop: delays run 0, 2/6, 4/6 and so on. Only the last passenger's
        // completion hides the group; the others pass -1, which MensAbsent ignores.
        iTween.MoveTo(Chars[i].gameObject, iTween.Hash("x", -0.5f, "y", 1.5f, "z", -8.0f, "time", 6.75f, "delay", (i + j) / 6f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MensAbsent", "oncompleteparams", i == Chars.Length - 1 ? 0 : -1, "oncompletetarget", this.gameObject));
        j++;
        // Reparenting keeps the passenger with the vehicle. BackFromShip never undoes it, so
        // returning passengers stay children of the vehicle.
        Chars[i].gameObject.transform.parent = Player.transform;
      }
    }
    else if (stopNo == 1)
    {
      for (int i = 0; i < Chars1.Length; i++)
      {
        iTween.RotateTo(Chars1[i].gameObject, iTween.Hash("x", 0.0f, "y", 270f, "z", 0.0f, "time", 0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Same as stop 0 but with a lower target height. With three passengers, starts are 0, 1/3
        // and 2/3 s, and the last ends near 7.42 s, calling MensAbsent(1).
        iTween.MoveTo(Chars1[i].gameObject, iTween.Hash("x", -0.5f, "y", 0.5f, "z", -8.0f, "time", 6.75f, "delay", (i + j) / 6f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MensAbsent", "oncompleteparams", i == Chars1.Length - 1 ? 1 : -1, "oncompletetarget", this.gameObject));
        j++;
        Chars1[i].gameObject.transform.parent = Player.transform;
      }
    }
    else if (stopNo == 2)
    {
      for (int i = 0; i < Chars2.Length; i++)
      {
        iTween.RotateTo(Chars2[i].gameObject, iTween.Hash("x", 0.0f, "y", 270f, "z", 0.0f, "time", 0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Chars2[i].gameObject, iTween.Hash("x", -0.5f, "y", 0.5f, "z", -8.0f, "time", 6.75f, "delay", (i + j) / 6f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MensAbsent", "oncompleteparams", i == Chars2.Length - 1 ? 2 : -1, "oncompletetarget", this.gameObject));
        j++;
        Chars2[i].gameObject.transform.parent = Player.transform;
      }
    }
  }

  public void BackFromShip(int StopNo = 0)
  {
    Debug.Log(">>>>>>>>>>>>>>>>> BackFrom SHip");
    // Reactivating first lets a group hidden by MensAbsent be seen and moved again.
    MensPresent(StopNo);
    float j = 0;
    if (StopNo == 0)
    {
      for (int i = 0; i < Chars.Length; i++)
      {
        iTween.RotateTo(Chars[i].gameObject, iTween.Hash("x", 0.0f, "y", 90f, "z", 0.0f, "time", 0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        // j rises before the delay is computed, so it equals i + 1 and the delay is (2i + 3)/8:
        // 0.375, 0.625 and 0.875 s for the first three.
        j++;
        // No completion callback here, so nothing hides the passengers when they arrive.
        iTween.MoveTo(Chars[i].gameObject, iTween.Hash("x", 7f, "y", 1.3f, "z", -6.7f, "time", 6.5f, "delay", (i + (2 + j)) / 8f, "islocal", true, "easetype", iTween.EaseType.linear));
      }
    }
    else if (StopNo == 1)
    {
      for (int i = 0; i < Chars1.Length; i++)
      {
        iTween.RotateTo(Chars1[i].gameObject, iTween.Hash("x", 0.0f, "y", 90f, "z", 0.0f, "time", 0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        j++;
        iTween.MoveTo(Chars1[i].gameObject, iTween.Hash("x", 7f, "y", 0.774f, "z", -8.5f, "time", 6.5f, "delay", (i + (2 + j)) / 8f, "islocal", true, "easetype", iTween.EaseType.linear));
      }
    }
    else if (StopNo == 2)
    {
      for (int i = 0; i < Chars2.Length; i++)
      {
        iTween.RotateTo(Chars2[i].gameObject, iTween.Hash("x", 0.0f, "y", 90f, "z", 0.0f, "time", 0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        j++;
        iTween.MoveTo(Chars2[i].gameObject, iTween.Hash("x", 7f, "y", 0.774f, "z", -8.5f, "time", 6.5f, "delay", (i + (2 + j)) / 8f, "islocal", true, "easetype", iTween.EaseType.linear));
      }
    }
  }
  /// <summary>
  /// Hides every passenger of the stop at once, including ones still moving; values outside 0 to 2
  /// do nothing.
  /// </summary>
  public void MensAbsent(int StopNo = 0)
  {
    if (StopNo == 0)
    {
      for (int i = 0; i < Chars.Length; i++)
      {
        // Only stop 0 halts remaining tweens before hiding.
        iTween.Stop(Chars[i]);
        Chars[i].gameObject.SetActive(false);
      }
    }
    else if (StopNo == 1)
    {
      for (int i = 0; i < Chars1.Length; i++)
      {
        Chars1[i].gameObject.SetActive(false);
      }
    }
    else if (StopNo == 2)
    {
      for (int i = 0; i < Chars2.Length; i++)
      {
        Chars2[i].gameObject.SetActive(false);
      }
    }
  }

  /// <summary>
  /// Only reactivates objects, leaving their position and parent unchanged.
  /// </summary>
  public void MensPresent(int StopNo = 0)
  {
    Debug.Log(StopNo + ">>>>>>>>>>>>>>>>> MensPresent");
    if (StopNo == 0)
    {
      for (int i = 0; i < Chars.Length; i++)
      {
        Chars[i].gameObject.SetActive(true);
        Debug.Log(StopNo + ">>>>>>>>>>>>>>>>> Chars true");
      }
    }
    else if (StopNo == 1)
    {
      for (int i = 0; i < Chars1.Length; i++)
      {
        Chars1[i].gameObject.SetActive(true);
      }
    }
    else if (StopNo == 2)
    {
      for (int i = 0; i < Chars2.Length; i++)
      {
        Chars2[i].gameObject.SetActive(true);
      }
    }
  }
}
