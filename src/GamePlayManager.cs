/*
 * Builds the level from saved preferences. Awake enables the vehicle picked by the Vehicle
 * preference. Start collects and hides every spawn and parking point, shows the pair for the
 * current level and places the vehicle at that spawn point's position and rotation. It then hides
 * each child of the object tagged Parking and shows only the first; ParkingChildsContainer enables
 * any other child by index.
 */
using System.Collections.Generic;
using UnityEngine;
using GameAnalyticsSDK;
public class GamePlayManager : MonoBehaviour
{
    public GameObject spawn_Points_Holder;
    List<GameObject> spawn_Points;

    public GameObject parking_Points_Holder;
    List<GameObject> parking_Points;

    public Transform[] vehicleList;
    Transform active_Vehicle;
     
    List<GameObject> checkPoints_ContainerList;
    [HideInInspector] public GameObject checkPoints_Holder;


    int levelNum;

    /// <summary>
    /// Assigned in Start rather than Awake, so it is still unset while other objects run their
    /// Awake.
    /// </summary>
    public static GamePlayManager instance;

   
     

     
    

    void Awake()
    {
        spawn_Points = new List<GameObject>();
        parking_Points = new List<GameObject>();
        checkPoints_ContainerList = new List<GameObject>();
        levelNum = PlayerPrefs.GetInt("Level");
        // The Vehicle preference is 1-based: a stored 2 selects vehicleList[1].
        active_Vehicle = vehicleList[PlayerPrefs.GetInt("Vehicle") - 1];
        active_Vehicle.gameObject.SetActive(true);
    }

    void Start()
    { 
        instance = this;
        for (int i = 0; i < spawn_Points_Holder.transform.childCount; i++)
        {
            spawn_Points.Add(spawn_Points_Holder.transform.GetChild(i).gameObject);
            // Parking points are read with the spawn holder's child count, so the parking holder
            // needs at least as many children as the spawn holder.
            parking_Points.Add(parking_Points_Holder.transform.GetChild(i).gameObject);
            spawn_Points[i].SetActive(false);
            parking_Points[i].SetActive(false);

        }

        // Level is 1-based: level 3 uses index 2 of both lists.
        spawn_Points[levelNum - 1].SetActive(true);
        parking_Points[levelNum - 1].SetActive(true);

        active_Vehicle.transform.position = spawn_Points[levelNum - 1].transform.position;
        active_Vehicle.transform.rotation = spawn_Points[levelNum - 1].transform.rotation;


        checkPoints_Holder = GameObject.FindGameObjectWithTag("Parking");

        for (int i = 0; i < checkPoints_Holder.transform.childCount; i++)
        {
            checkPoints_ContainerList.Add(checkPoints_Holder.transform.GetChild(i).gameObject);
            checkPoints_ContainerList[i].SetActive(false);
        }
        ParkingChildsContainer(0);
    }

    public void ParkingChildsContainer(int number)
    {
        checkPoints_ContainerList[number].gameObject.SetActive(true);
    }
}
