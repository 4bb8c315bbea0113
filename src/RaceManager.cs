/*
 * Each frame, ranks the player against four opponent cars by rounded distance and lap, and writes
 * the ranks to UI labels. Start fills every slot of allCars except the last, and the first
 * position update fills that slot with the player found by the "Car" tag.
 */
using UnityEngine;
using System;

public class RaceManager : MonoBehaviour
{
    public GameObject[] carObjects;
    public CarPosition[] allCars;
    public CarPosition[] carOrder;

    public UILabel[] lblCarPositions;
    public UILabel lblPosition;

    GameObject playCarObj;

    public void Start(){
        carOrder = new CarPosition[carObjects.Length];
        allCars = new CarPosition[carObjects.Length];

        // Stops before the last index, which is reserved for the player's car.
        for(int i = 0; i < carObjects.Length-1; i++){
            allCars[i] = carObjects[i].GetComponent<CarPosition>();
        }
    }

    void LateUpdate() { 
    }

    
    public void Update()
    {
        calculateCarPositions();
       
    }

    private void calculateCarPositions(){
        int tmpCarPos = 1;
        float tmpCarDist = 0;
        int lapCounter = 0;
        float[] dists = new float[5];
        float[] carDists = new float[5];

        // The tag lookup runs until a player is found and cached.
        if(playCarObj == null){
            playCarObj = GameObject.FindGameObjectWithTag("Car");
            allCars[carObjects.Length-1]=playCarObj.GetComponent<CarPosition>();
            Debug.Log("Bike Found");
         } 
            
        if(playCarObj) {
            float playerDist = Mathf.Round(allCars[allCars.Length-1].GetDistance());
            int playerLap = allCars[allCars.Length-1].getLap();

            carDists[carDists.Length-1]= playerDist;
            dists[dists.Length-1]=playerDist;

            for(int i=0; i < 4; i++) {
                tmpCarDist = Mathf.Round(allCars[i].GetDistance());
                lapCounter = allCars[i].getLap();
                carDists[i]=tmpCarDist;
                dists[i]=tmpCarDist;

                // An opponent counts as ahead when it is farther and on the same or a later lap;
                // two such opponents give tmpCarPos 3.
                if(playerDist < tmpCarDist && playerLap <= lapCounter){
                    tmpCarPos++;
                    if(tmpCarPos > 5)
                        tmpCarPos = 5;
                }
            }

            Array.Sort(carDists);

            // Turns each distance into a rank, largest first: with distances {120,80,200,50,100},
            // sorted {50,80,100,120,200}, 120 matches y=3 and becomes 2. Equal distances share the
            // first matching rank.
            for(int x=0; x < carDists.Length; x++){
                for(int y=0; y < carDists.Length; y++){
                    if(dists[x] == carDists[y]){
                        dists[x]=4-y+1;
                        break;
                    }
                }
            }
            // Only the four opponents' ranks are shown; index 4 holds the player's.
            lblCarPositions[0].text = ((int)dists[0])+ "";
            lblCarPositions[1].text = ((int)dists[1])+ "";
            lblCarPositions[2].text = ((int)dists[2])+ "";
            lblCarPositions[3].text = ((int)dists[3])+ "";
            
            
            
            if(tmpCarPos >= 4){
                lblPosition.text = tmpCarPos.ToString();
            } else {
                lblPosition.text = tmpCarPos.ToString();
            }
        }
    }
}
