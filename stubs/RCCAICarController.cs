// Stand-in for the car-AI asset that the game bought in: it drives nothing. It keeps what the game
// hands it (the race points, a target) and records that EngineStarting and StartRace ran.
using UnityEngine;

public class RCCAICarController : MonoBehaviour
{
    public GameObject Race_points;
    public Transform target;
    public bool engine_starting = false;
    public bool race_started = false;

    public void EngineStarting()
    {
        engine_starting = true;
    }
    public void StartRace()
    {
        race_started = true;
    }
}
