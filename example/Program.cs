/*
 * Plays a two-event mission end to end against the stub engine. It builds the scene, fills event 0
 * (spawn a car and an armed partner, advance when the player nears the car) and event 1 (the
 * partner runs to the hideout under a 12 second fail timer), then runs frames that walk the player
 * to the car. It logs each new event text and the timer. The process exits 0 only if the level
 * named Loading ends up loaded.
 */
using UnityEngine;
/// <summary>
///  Plays one mission as the engine would: builds the scene, runs frames, starts the mission with
///  SetEvent(0) after the first and walks the player to the car as a user would
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per simulated frame; the 12 second fail timer of event 1 spans 120 frames.
    /// </summary>
    const float frame_time = 0.1f;

    public static int Main()
    {
        mission_scene s = mission_scene.build();
        sc_mission mission = s.mission;
        mission.money = 500;
        mission.LoadNewScene = true;
        mission.NumberLoadScene = 2;
        // Car point at (0, 0, 20); the hideout is at (35, 0, 20) and the partner starts 3 units
        // east of the car.
        Transform car_point = mission_scene.point("Parking", 0, 20);
        Transform hideout = mission_scene.point("Hideout", 35, 20);

        // 0: a car and an armed man spawn; the player walks to the car
        mission.AddEvent();
        ClassMission meet = mission.@event[0];
        meet.text = new string[] { "Meet your partner", "He waits by the car at the parking" };
        meet.draw_text = true;
        mission.AddCar(meet.create);
        meet.create.create_car[0].car = s.car_prefab;
        meet.create.create_car[0].point = car_point;
        meet.create.create_car[0].minimap_icon = MinimapObject.car;
        mission.AddMan(meet.create);
        meet.create.create_man[0].man = s.man_prefab;
        meet.create.create_man[0].point = mission_scene.point("Partner", 3, 20);
        meet.create.create_man[0].weapon = WeaponType.pistol;
        meet.next_event.activate = true;
        mission.AddDistance(meet.next_event.distance);
        meet.next_event.distance[0].to = MisDistance.car;
        meet.next_event.distance[0].distance = 3;

        // 1: the partner runs to the hideout before the timer runs out
        mission.AddEvent();
        ClassMission escape = mission.@event[1];
        escape.text = new string[] { "The police are coming", "Your partner runs to the hideout" };
        escape.draw_text = true;
        mission.AddEditMan(escape.edit);
        // With other_event and the default @event and man of 0, this edits man 0 of event 0, the
        // partner spawned there.
        escape.edit.man[0].other_event = true;
        escape.edit.man[0].go_to_target = true;
        escape.edit.man[0].target_point = hideout;
        escape.edit.man[0].run = true;
        escape.mission_failed.activate = true;
        escape.mission_failed.timer = 12;
        escape.mission_failed.draw_timer = true;
        escape.mission_complete.activate = true;
        mission.AddDistance(escape.mission_complete.distance);
        escape.mission_complete.distance[0].from = MisDistance.man;
        // The same reference: man 0 of event 0 must come within 1 unit of the hideout.
        escape.mission_complete.distance[0].other_event_from = true;
        escape.mission_complete.distance[0].point_to = hideout;
        escape.mission_complete.distance[0].distance = 1;

        // One frame first lets Engine.frame call Start on each behaviour before SetEvent(0) runs.
        Engine.frame(frame_time);
        mission.SetEvent(0);
        string[] text = null;
        // Stops once a level named Loading has been loaded, or after frame 999.
        for (int frame = 1; frame < 1000 && Application.loadedLevelName != "Loading"; frame++)
        {
            // Compares array references, so a log follows each time text_event is given another
            // array, even one holding the same strings.
            if (s.missions.text_event != text)
            {
                text = s.missions.text_event;
                // DrawHelp joins the event text with newlines; they become " - " to keep one log
                // line.
                Debug.Log("event: " + s.missions.label_help.text.Replace("\n", " - "));
            }
            // 4 units a second; from the origin the player is within 3 units of the car after 43
            // moves (17 / 0.4 = 42.5).
            s.player.transform.position = Vector3.MoveTowards(s.player.transform.position, car_point.position, 4 * frame_time);
            Engine.frame(frame_time);
            // Every 10 frames is once a simulated second while the timer label is shown.
            if (s.missions.label_timer.enabled && frame % 10 == 0) Debug.Log("timer " + s.missions.label_timer.text);
        }
        Debug.Log(s.missions.label_help.text + ": money " + s.player_sc.money + ", missionZero " + PlayerPrefs.GetInt("missionZero")
            + ", advancedControl " + PlayerPrefs.GetInt("advancedControl") + ", level loaded: " + Application.loadedLevelName);
        return Application.loadedLevelName == "Loading" ? 0 : 1;
    }
}
