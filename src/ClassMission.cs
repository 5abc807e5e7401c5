using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
///  A mission event: its text, what it spawns and edits, and the conditions that end it
/// </summary>
[System.Serializable]
public class ClassMission
{
    // text[0] and text[1] are read when draw_text is set
    public string[] text = new string[2];
    public bool draw_text = false;
    public ClassCreate create = new ClassCreate();
    public ClassEdit edit = new ClassEdit();
    // objects spawned by this event, filled by SetEvent
    public ClassMissionObject objects = new ClassMissionObject();
    public ClassNextEvent next_event = new ClassNextEvent();
    public ClassNextEvent mission_complete = new ClassNextEvent();
    public ClassNextEvent mission_failed = new ClassNextEvent();
}
/// <summary>
///  The objects that an event spawned
/// </summary>
[System.Serializable]
public class ClassMissionObject
{
    public List<Transform> car = new List<Transform>();
    public List<Transform> man = new List<Transform>();
    public List<Transform> @object = new List<Transform>();
}
/// <summary>
///  What an event spawns
/// </summary>
[System.Serializable]
public class ClassCreate
{
    public List<ClassCarCreate> create_car = new List<ClassCarCreate>();
    public List<ClassManCreate> create_man = new List<ClassManCreate>();
    public List<ClassObjectCreate> create_object = new List<ClassObjectCreate>();
}
/// <summary>
///  A car: prefab, point, icon, health bar, racer
/// </summary>
[System.Serializable]
public class ClassCarCreate
{
    public Transform car;
    public Transform point;
    public MinimapObject minimap_icon = MinimapObject.NULL;
    public Slider health_bar;
    public bool racer = false;
}
/// <summary>
///  A man: prefab, point, icon, weapon, health
/// </summary>
[System.Serializable]
public class ClassManCreate
{
    public Transform man;
    public Transform point;
    public MinimapObject minimap_icon = MinimapObject.NULL;
    public WeaponType weapon = WeaponType.null_weapon;
    public float health = 0;
}
/// <summary>
///  An object (flag, invisible thing), or only an icon on the point; the cutscene switch
/// </summary>
[System.Serializable]
public class ClassObjectCreate
{
    public Transform @object;
    public Transform point;
    public MinimapObject minimap_icon = MinimapObject.NULL;
    public bool EditActivateObject = false;
    public bool ActivateOtherObject = false;
}
/// <summary>
///  What an event edits
/// </summary>
[System.Serializable]
public class ClassEdit
{
    public List<ClassCarEdit> car = new List<ClassCarEdit>();
    public List<ClassManEdit> man = new List<ClassManEdit>();
    public List<ClassObjectEdit> @object = new List<ClassObjectEdit>();
    public ClassPlayerEdit player = new ClassPlayerEdit();
    public ClassPointEdit point = new ClassPointEdit();
}
/// <summary>
///  Edit of car number car (of event @event with other_event)
/// </summary>
[System.Serializable]
public class ClassCarEdit
{
    public bool other_event = false;
    public int @event = 0;
    public int car = 0;
    public float damage = 0;
    public float health = 0;
    public Transform set_position;
    public bool delete_minimap_icon = false;
    public MinimapObject minimap_icon = MinimapObject.NULL;
    public bool engine_start = false;
    public bool go_to_target = false;
    public Transform target_point;
    public Slider health_bar;
}
/// <summary>
///  Edit of man number man (of event @event with other_event)
/// </summary>
[System.Serializable]
public class ClassManEdit
{
    public bool other_event = false;
    public int @event = 0;
    public int man = 0;
    public float damage = 0;
    public float health = 0;
    public int team = -1;
    public Transform set_position;
    public bool delete_minimap_icon = false;
    public MinimapObject minimap_icon = MinimapObject.NULL;
    public WeaponType weapon = WeaponType.null_weapon;
    public bool player_boss = false;
    public bool go_to_target = false;
    public Transform target_point;
    public bool run = false;
    public bool player_is_enemy = false;
    public bool get_out_car = false;
    // sit in a car at once / walk to a car and sit
    public ClassSitCar sit_car = new ClassSitCar();
    public ClassSitCar go_to_car = new ClassSitCar();
}
/// <summary>
///  A man sits in car number car, on seat place
/// </summary>
[System.Serializable]
public class ClassSitCar
{
    public bool sit_car = false;
    public bool other_event = false;
    public int @event = 0;
    public int car = 0;
    public bool set_place = false;
    public int place = 0;
    public bool engine_start = false;
    public bool racer = false;
}
/// <summary>
///  Edit of object number @object (of event @event with other_event)
/// </summary>
[System.Serializable]
public class ClassObjectEdit
{
    public bool other_event = false;
    public int @event = 0;
    public int @object = 0;
    public Transform set_position;
    public bool delete_minimap_icon = false;
    public MinimapObject minimap_icon = MinimapObject.NULL;
    public bool destroy = false;
}
/// <summary>
///  Edit of the player
/// </summary>
[System.Serializable]
public class ClassPlayerEdit
{
    public int team = -1;
    public Transform set_position;
    public bool police = false;
    public int add_star = 0;
    public float damage = 0;
}
/// <summary>
///  Edit of a point of the scene
/// </summary>
[System.Serializable]
public class ClassPointEdit
{
    public Transform point;
    public Transform set_position;
    public bool delete_minimap_icon = false;
    public MinimapObject minimap_icon = MinimapObject.NULL;
}
/// <summary>
///  A condition: moves on, completes or fails the mission
/// </summary>
[System.Serializable]
public class ClassNextEvent
{
    public bool activate = false;
    // at once, without conditions
    public bool next_event = false;
    public ClassOtherEvent other_event = new ClassOtherEvent();
    public List<ClassEventDeath> man_death = new List<ClassEventDeath>();
    public bool only_one_man_condition = false;
    public List<ClassEventDeath> car_death = new List<ClassEventDeath>();
    public bool only_one_car_condition = false;
    public List<ClassMisDistance> distance = new List<ClassMisDistance>();
    public bool only_one_condition_distance = false;
    public MisDistanceType type_distance = MisDistanceType.all;
    public int step = 0;
    public MinimapObject step_minimap_icon = MinimapObject.NULL;
    public bool collect_delete_minimap = false;
    public bool collect_destroy_object = false;
    public AudioClip collect_audio;
    // the distance points are added to the racers of event cars_event
    public bool add_to_cars = false;
    public int cars_event = 0;
    public ClassNextSitCar sit_car = new ClassNextSitCar();
    public float timer = 0;
    public float temp_timer = 0;
    public bool draw_timer = false;
    public bool drugs = false;
}
/// <summary>
///  The condition's objects are taken from event @event
/// </summary>
[System.Serializable]
public class ClassOtherEvent
{
    public bool activate = false;
    public int @event = 0;
}
/// <summary>
///  Sitting: the player in car number car (or out of it), men in cars
/// </summary>
[System.Serializable]
public class ClassNextSitCar
{
    public bool player_activate = false;
    public bool other_event = false;
    public int @event = 0;
    public int car = 0;
    public bool player_sit_car = false;
    public bool player_out_car = false;
    public List<ClassMSC> man_sit_car = new List<ClassMSC>();
    public bool only_one_condition = false;
}
/// <summary>
///  Death of man or car number @object
/// </summary>
[System.Serializable]
public class ClassEventDeath
{
    public bool other_event = false;
    public int @event = 0;
    public int @object = 0;
}
/// <summary>
///  Man number man sits in car number car
/// </summary>
[System.Serializable]
public class ClassMSC
{
    public bool other_event = false;
    public int @event = 0;
    public int man = 0;
    public bool car_other_event = false;
    public int car_event = 0;
    public int car = 0;
}
/// <summary>
///  Distance between two objects
/// </summary>
[System.Serializable]
public class ClassMisDistance
{
    public MisDistance from = MisDistance.player;
    public bool other_event_from = false;
    public int event_from = 0;
    public int from_index = 0;
    public Transform point_from;
    public MisDistance to = MisDistance.point;
    public bool other_event_to = false;
    public int event_to = 0;
    public int to_index = 0;
    public Transform point_to;
    public float distance = 0;
    // farther than distance
    public bool greater = false;
    public bool player_not_car = false;
    public bool collect = false;
    public bool step_icon = false;
}
/// <summary>
///  Minimap icons; 6 is the last step's
/// </summary>
public enum MinimapObject { NULL = 0, car, man, enemy, point, step, finish }
/// <summary>
///  Weapons: the index in sc_missions.weapon_type
/// </summary>
public enum WeaponType { null_weapon = 0, pistol, shotgun, rifle }
public enum MisDistance { player, point, man, car, @object }
/// <summary>
///  all: every entry; collect: reached entries stay reached; byStep: one entry at a time
/// </summary>
public enum MisDistanceType { all, collect, byStep }
