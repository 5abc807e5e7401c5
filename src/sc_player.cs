using UnityEngine;
/// <summary>
///  The player: his object, his man script and his money
/// </summary>
public class sc_player : MonoBehaviour
{
    public Transform player;
    public sc_man man_script;
    public int money = 0;
}
