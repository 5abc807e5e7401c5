using UnityEngine;
using System.Collections.Generic;
/// <summary>
///  Traffic spawner: the road nodes around the player
/// </summary>
[System.Serializable]
public class ClassSpawner
{
    public List<Transform> nodes = new List<Transform>();
    public float radius = 100;

    /// <summary>
    ///  The road nodes within radius of the player
    /// </summary>
    public virtual List<Transform> GetNodesInSpawnArea()
    {
        Vector3 player = ((sc_player)GameObject.Find("Game").GetComponent(typeof(sc_player))).player.position;
        return nodes.FindAll(node => Vector3.Distance(node.position, player) < radius);
    }
}
