using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
///  Parent of the missions: the mission objects, the player, the weapons and the HUD labels
/// </summary>
public class sc_missions : MonoBehaviour
{
    // mission objects
    public List<Transform> objects = new List<Transform>();
    public Transform player;
    public Transform _camera;
    // weapon prefabs, indexed by WeaponType
    public Transform[] weapon_type;
    public Text label_timer;
    public Text label_help;
    public AudioClip sound_timer;
    // targets of the drugs condition and their points
    public sc_vehicle[] drugs;
    public Transform[] drug_points;
    // text of the current event
    public string[] text_event;

    /// <summary>
    ///  Creates the prefab at the point and registers it; an icon above 0 goes on the minimap
    /// </summary>
    public virtual Transform CreateObject(Transform _prefab, Vector3 _position, Vector3 _angles, int _icon)
    {
        Transform _object = (Transform)Instantiate(_prefab, _position, Quaternion.Euler(_angles));
        objects.Add(_object);
        if (_icon > 0) ((sc_game)GameObject.Find("Game").GetComponent(typeof(sc_game))).CreateMinimapObject(_icon, _object, _position);
        return _object;
    }
    /// <summary>
    ///  Shows the event's text
    /// </summary>
    public virtual void DrawHelp(string[] _text)
    {
        label_help.text = string.Join("\n", _text);
    }
    /// <summary>
    ///  Shows passed or failed; on success the player gets the money
    /// </summary>
    public virtual void MissionComplate(bool _complete, int _money, bool _option, bool _option2)
    {
        label_help.text = _complete ? "Mission passed" : "Mission failed";
        if (_complete) ((sc_player)GameObject.Find("Game").GetComponent(typeof(sc_player))).money += _money;
    }
}
