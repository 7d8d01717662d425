/*
 * Shows only the car whose index is saved under carToLoadData, both in Start and again on each
 * OnEnable, so the display follows a value saved while the object was inactive.
 */
using System;
using UnityEngine;

[Serializable]
public class carsInMenuFirts : MonoBehaviour
{
    public GameObject[] cars;
    public int carIndex;
    
    public virtual void Start()
    {
        carIndex = PlayerPrefs.GetInt("carToLoadData", 0);
        selectCarsInMenuFirst(carIndex);
    }
    
    public virtual void Update() {}
    
    public virtual void selectCarsInMenuFirst(int _carIndex)
    {
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].SetActiveRecursively(false);
        }
        // The index must lie within cars.
        cars[_carIndex].SetActiveRecursively(true);
    }
    
    public virtual void OnEnable()
    {
        carIndex = PlayerPrefs.GetInt("carToLoadData", 0);
        selectCarsInMenuFirst(carIndex);
    }
}
