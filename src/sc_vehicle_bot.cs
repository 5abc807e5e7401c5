using UnityEngine;
/// <summary>
///  A car's bot: drives the car to target_pos once it has one, or along its racer points
/// </summary>
public class sc_vehicle_bot : MonoBehaviour
{
    public Vector3 target_pos;
    // units a second
    public float speed = 10;
    public bool racing = false;
    int race_point = 0;

    public virtual void Update()
    {
        sc_racer racer = (sc_racer)GetComponent(typeof(sc_racer));
        if (racing && racer && race_point < racer.points.Count) target_pos = racer.points[race_point].position;
        if (target_pos == Vector3.zero) return;
        transform.position = Vector3.MoveTowards(transform.position, target_pos, speed * Time.deltaTime);
        if (racing && transform.position == target_pos) race_point++;
    }
    /// <summary>
    ///  Starts racing along the sc_racer points
    /// </summary>
    public virtual void SimpleRacer()
    {
        racing = true;
        race_point = 0;
    }
}
