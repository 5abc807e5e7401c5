using UnityEngine;
/// <summary>
///  A man, the player or NPC: health, team, wanted score, and the car he walks to or sits in
/// </summary>
public class sc_man : MonoBehaviour
{
    // the man's own car, and the car he sits in
    public Transform my_vehicle;
    public Transform vehicle;
    // "go_to_vehicle", "sit_vehicle" or empty
    public string doing = "";
    public bool dellete = true;
    public bool cop = false;
    public int team = 0;
    public float health = 100;
    public float invoke_damage = 0;
    public bool runing = false;
    public Transform enemy;
    // 100 a star
    public int wanted_score = 0;
    // units a second
    public float speed = 2;
    public float run_speed = 6;

    // the car he walks to, its seat and whether he starts its engine
    Transform go_vehicle;
    int go_place = 0;
    bool go_engine_start = false;

    /// <summary>
    ///  Walks to the car; there he sits on the seat and starts the engine when asked
    /// </summary>
    public virtual void Update()
    {
        if (doing != "go_to_vehicle") return;
        transform.position = Vector3.MoveTowards(transform.position, go_vehicle.position, (runing ? run_speed : speed) * Time.deltaTime);
        if (transform.position != go_vehicle.position) return;
        SitVehicle(go_vehicle, ((sc_vehicle)go_vehicle.GetComponent(typeof(sc_vehicle))).place[go_place], false);
        if (go_engine_start) ((sc_vehicle)go_vehicle.GetComponent(typeof(sc_vehicle))).EngineStart();
    }
    public virtual void InvokeDamage()
    {
        health -= invoke_damage;
    }
    /// <summary>
    ///  Leaves the car he sits in
    /// </summary>
    public virtual void GoOutVehicle()
    {
        transform.parent = null;
        vehicle = null;
        doing = "";
    }
    /// <summary>
    ///  Sits on the seat of the car, which becomes his
    /// </summary>
    public virtual void SitVehicle(Transform _vehicle, Transform _place, bool _option)
    {
        transform.position = _place.position;
        transform.parent = _place;
        vehicle = _vehicle;
        my_vehicle = _vehicle;
        doing = "sit_vehicle";
    }
    /// <summary>
    ///  Walks to the car to sit on seat place when set_place, else on the first
    /// </summary>
    public virtual void SitTheVehicle(Transform _vehicle, bool _set_place, int _place, bool _engine_start)
    {
        go_vehicle = _vehicle;
        go_place = _set_place ? _place : 0;
        go_engine_start = _engine_start;
        doing = "go_to_vehicle";
    }
    /// <summary>
    ///  Wanted by the police: at least one star
    /// </summary>
    public virtual void Danger()
    {
        if (wanted_score < 100) wanted_score = 100;
    }
    public virtual void AddWantedScore(int _score)
    {
        wanted_score += _score;
    }
}
