using UnityEngine;
using UnityEngine.UI;
/// <summary>
///  A car: health, engine, seats, siren and health bar
/// </summary>
public class sc_vehicle : MonoBehaviour
{
    public bool dellete = true;
    public float health = 1000;
    public float invoke_damage = 0;
    public bool engine = false;
    public Transform sirena;
    // seats
    public Transform[] place;
    public Slider health_bar;

    /// <summary>
    ///  The health bar shows the car's health
    /// </summary>
    public virtual void Update()
    {
        if (health_bar) health_bar.value = health;
    }
    public virtual void InvokeDamage()
    {
        health -= invoke_damage;
    }
    public virtual void EngineStart()
    {
        engine = true;
    }
}
