using UnityEngine;
using System.Collections.Generic;
/// <summary>
///  A man's weapons and the one in his hand
/// </summary>
public class sc_weapon : MonoBehaviour
{
    public List<Transform> weapons = new List<Transform>();
    public Transform weapon;

    public virtual void WeaponGive(Transform _weapon, bool _option, int _option2, int _option3)
    {
        if (!weapons.Contains(_weapon)) weapons.Add(_weapon);
    }
    /// <summary>
    ///  Puts a weapon that he has in his hand
    /// </summary>
    public virtual void WeaponSelectType(Transform _weapon)
    {
        if (weapons.Contains(_weapon)) weapon = _weapon;
    }
}
