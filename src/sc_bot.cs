using UnityEngine;
/// <summary>
///  A man's bot: while enabled it walks him, or runs him, to target_pos
/// </summary>
public class sc_bot : MonoBehaviour
{
    public Vector3 target_pos;
    public bool have_point = false;
    public string doing = "";

    public virtual void Update()
    {
        sc_man man = (sc_man)GetComponent(typeof(sc_man));
        // a man who walks to a car or sits in one is not moved
        if (man.doing != "") return;
        transform.position = Vector3.MoveTowards(transform.position, target_pos, (man.runing ? man.run_speed : man.speed) * Time.deltaTime);
    }
}
