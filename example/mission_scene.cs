/*
 * Builds, in a freshly loaded empty level named Mission, the objects that the mission scripts look
 * up by name. These are a Game object carrying sc_game and sc_player, the player man, the HUD
 * objects, and a Missions parent with sc_missions and a child Mission holding sc_mission. It also
 * builds car, man, flag and pistol prefabs. build wires the references between these parts and
 * returns them in one mission_scene.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
///  The engine's part: the scene that the mission scripts look up, as a Unity scene holds it
/// </summary>
public class mission_scene
{
    public sc_mission mission;
    public sc_missions missions;
    public sc_game game;
    public sc_player player_sc;
    public sc_man player;
    // prefabs, kept under an inactive object as they are outside a Unity scene
    public Transform car_prefab;
    public Transform man_prefab;
    public Transform object_prefab;
    public Transform pistol;

    /// <summary>
    /// A bare object at (x, 0, z); used for both waypoints and prefab roots.
    /// </summary>
    public static Transform point(string _name, float _x, float _z)
    {
        Transform point = new GameObject(_name).transform;
        point.position = new Vector3(_x, 0, _z);
        return point;
    }
    static Transform prefab(string _name, Transform _parent)
    {
        Transform prefab = point(_name, 0, 0);
        prefab.parent = _parent;
        return prefab;
    }
    /// <summary>
    ///  Loads an empty level and builds the scene in it
    /// </summary>
    public static mission_scene build()
    {
        // LoadLevel destroys every object in the scene, so it must come before anything is created
        // here.
        Application.LoadLevel("Mission");
        mission_scene s = new mission_scene();
        GameObject game = new GameObject("Game");
        s.game = game.AddComponent<sc_game>();
        // Road node at (10, 0, 10), about 14.1 units from the player at the origin, inside the
        // spawner's default radius of 100.
        s.game.spawner.nodes.Add(point("Road node", 10, 10));
        s.player_sc = game.AddComponent<sc_player>();
        s.player = point("Player", 0, 0).gameObject.AddComponent<sc_man>();
        // The player object and its man script are the same sc_man, so sc_player and sc_missions
        // see one player.
        s.player_sc.player = s.player.transform;
        s.player_sc.man_script = s.player;
        new GameObject("Canvas");
        new GameObject("MiniMap");
        new GameObject("Radar").tag = "GUIinterface";

        GameObject missions = new GameObject("Missions");
        s.missions = missions.AddComponent<sc_missions>();
        s.missions.player = s.player.transform;
        s.missions._camera = point("Camera", 0, -5);
        s.missions.label_timer = new GameObject("Timer").AddComponent<Text>();
        // Starts hidden; Program logs the timer only once something enables it.
        s.missions.label_timer.enabled = false;
        s.missions.label_help = new GameObject("Help").AddComponent<Text>();
        s.missions.sound_timer = new AudioClip();
        // AudioSource.PlayClipAtPoint logs this name as "sound tick at ...".
        s.missions.sound_timer.name = "tick";
        Transform mission = new GameObject("Mission").transform;
        mission.parent = missions.transform;
        s.mission = mission.gameObject.AddComponent<sc_mission>();

        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        s.car_prefab = prefab("Car", prefabs);
        // Seat 0 is the front seat and 1 the back seat; SitTheVehicle without set_place uses seat
        // 0.
        s.car_prefab.gameObject.AddComponent<sc_vehicle>().place = new Transform[] { prefab("Seat", s.car_prefab), prefab("Back seat", s.car_prefab) };
        s.car_prefab.gameObject.AddComponent<sc_vehicle_bot>();
        s.car_prefab.gameObject.AddComponent<RCCAICarController>();
        s.car_prefab.gameObject.AddComponent<Rigidbody>();
        s.man_prefab = prefab("Man", prefabs);
        s.man_prefab.gameObject.AddComponent<sc_man>();
        s.man_prefab.gameObject.AddComponent<sc_bot>();
        s.man_prefab.gameObject.AddComponent<sc_weapon>();
        s.object_prefab = prefab("Flag", prefabs);
        s.pistol = prefab("Pistol", prefabs);
        // Indexed by WeaponType: null_weapon (0) gives null and pistol (1) the pistol prefab.
        s.missions.weapon_type = new Transform[] { null, s.pistol };
        return s;
    }
}
