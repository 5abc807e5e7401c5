using UnityEngine;
/// <summary>
///  A band member: his bot follows the boss while he has one
/// </summary>
public class sc_band : MonoBehaviour
{
    public Transform boss;

    public virtual void Update()
    {
        if (boss) ((sc_bot)GetComponent(typeof(sc_bot))).target_pos = boss.position;
    }
}
