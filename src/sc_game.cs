using UnityEngine;
using System.Collections.Generic;
/// <summary>
///  The game: its vehicles, the traffic spawner and the minimap's icons
/// </summary>
public class sc_game : MonoBehaviour
{
    public List<Transform> vehicle = new List<Transform>();
    public ClassSpawner spawner = new ClassSpawner();
    // minimap icons: the target and its MinimapObject
    public Dictionary<Transform, int> minimap = new Dictionary<Transform, int>();

    /// <summary>
    ///  Puts an icon on the minimap for the target, in place of the one it had
    /// </summary>
    public virtual void CreateMinimapObject(int _icon, Transform _target, Vector3 _position)
    {
        minimap[_target] = _icon;
    }
    /// <summary>
    ///  Takes the target's icon off the minimap
    /// </summary>
    public virtual void DeleteMinimapObject(Transform _target, Transform _option)
    {
        if (!ReferenceEquals(_target, null)) minimap.Remove(_target);
    }
}
