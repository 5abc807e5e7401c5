using UnityEngine;
using System.Collections.Generic;
/// <summary>
///  A racer car: its checkpoints, in order
/// </summary>
public class sc_racer : MonoBehaviour
{
    public sc_mission script_mission;
    public List<Transform> points = new List<Transform>();

    /// <summary>
    ///  The car's AI gets the race points from the mission
    /// </summary>
    public virtual void Start()
    {
        script_mission.SetRacePoint((RCCAICarController)GetComponent(typeof(RCCAICarController)));
    }
}
