using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Xunit;
/// <summary>
///  sc_mission played as the engine and the game do: a fresh scene a test, frames, SetEvent(0), the public calls
/// </summary>
public class sc_mission_tests
{
    /// <summary>
    /// xUnit makes a new instance of the class for each test, so this initializer runs once per
    /// test and every test starts with its own `mission_scene`.
    /// </summary>
    mission_scene s = mission_scene.build();
    sc_mission mission { get { return s.mission; } }

    /// <summary>
    /// Relies on `AddEvent` appending, which the helper test at the end checks, so the last element
    /// is the event just added.
    /// </summary>
    ClassMission add_event()
    {
        mission.AddEvent();
        return mission.@event[mission.@event.Count - 1];
    }
    // an event that passes straight on
    ClassMission add_passed_event()
    {
        ClassMission passed = add_event();
        // Turns on the next-event outcome with its `next_event` flag and no conditions; the
        // outcome test shows such an event moves on after one frame.
        passed.next_event.activate = passed.next_event.next_event = true;
        return passed;
    }
    /// <summary>
    /// The first frame comes before `SetEvent(0)` so the component's `Start`, run by
    /// `Engine.frame`, has already found the HUD and parent missions when the first event opens.
    /// </summary>
    void start()
    {
        Engine.frame(0.1f);
        mission.SetEvent(0);
    }
    static void frames(int _count)
    {
        // Each frame is 0.1 seconds, so `frames(10)` is one second of game time.
        for (int i = 0; i < _count; i++) Engine.frame(0.1f);
    }
    // the event whose text sc_missions holds
    int current()
    {
        // `text` is a string array, so `==` compares references: the running event is the one
        // whose own array was published. It returns -1 if no event's array matches.
        return mission.@event.FindIndex(e => e.text == s.missions.text_event);
    }
    static Transform point(float _x, float _z)
    {
        return mission_scene.point("Point", _x, _z);
    }
    ClassCarCreate add_car(ClassMission _event, float _x, float _z)
    {
        // Returns the entry it added so a test can set more fields on it, such as the icon, weapon
        // or racer flag.
        _event.create.create_car.Add(new ClassCarCreate { car = s.car_prefab, point = point(_x, _z) });
        return _event.create.create_car[_event.create.create_car.Count - 1];
    }
    ClassManCreate add_man(ClassMission _event, float _x, float _z)
    {
        _event.create.create_man.Add(new ClassManCreate { man = s.man_prefab, point = point(_x, _z) });
        return _event.create.create_man[_event.create.create_man.Count - 1];
    }
    static ClassObjectCreate add_object(ClassMission _event, Transform _prefab, Transform _point, MinimapObject _icon)
    {
        _event.create.create_object.Add(new ClassObjectCreate { @object = _prefab, point = _point, minimap_icon = _icon });
        return _event.create.create_object[_event.create.create_object.Count - 1];
    }
    static void add_distance(ClassNextEvent _next, MisDistance _to, float _distance, Transform _point)
    {
        _next.activate = true;
        // `to_index` is the list count read before the add, so it equals the position the entry
        // will have: 0 for the first, 1 for the second.
        _next.distance.Add(new ClassMisDistance { to = _to, to_index = _next.distance.Count, distance = _distance, point_to = _point });
    }
    void place_player(float _x, float _z)
    {
        // Sets only the world position; the angles are left as the scene has them.
        s.player.transform.position = new Vector3(_x, 0, _z);
    }
    static void sit(Transform _man, Transform _car)
    {
        // Sits the man in seat 0 of the car's `place` array.
        _man.GetComponent<sc_man>().SitVehicle(_car, _car.GetComponent<sc_vehicle>().place[0], false);
    }

    /// <summary>
    /// The man's pistol shows in his `sc_weapon` and the car's icon in the game's minimap table.
    /// The condition is the car within 3: the player at (0, 18) is 2 away from the car at (0, 20),
    /// so the next frame opens event 1.
    /// </summary>
    [Fact]
    public void first_event_spawns_a_car_and_an_armed_man_and_moves_on_when_the_player_reaches_the_car()
    {
        ClassMission first = add_event();
        add_event();
        add_car(first, 0, 20).minimap_icon = MinimapObject.car;
        add_man(first, 3, 20).weapon = WeaponType.pistol;
        add_distance(first.next_event, MisDistance.car, 3, null);
        start();
        frames(1);
        Transform car = first.objects.car[0];
        Assert.Equal(new Vector3(0, 0, 20), car.position);
        Assert.Equal((int)MinimapObject.car, s.game.minimap[car]);
        Assert.Same(s.pistol, first.objects.man[0].GetComponent<sc_weapon>().weapon);
        Assert.Equal(0, current());
        place_player(0, 18);
        frames(1);
        Assert.Equal(1, current());
    }

    /// <summary>
    /// One frame is enough for the lookups, with no event set.
    /// </summary>
    [Fact]
    public void start_finds_the_hud_and_the_parent_missions()
    {
        frames(1);
        Assert.Equal("Canvas", mission.inter.name);
        Assert.Equal("MiniMap", mission.interMinimap.name);
        Assert.Equal("Radar", Assert.Single(mission.interGUI).name);
        Assert.Same(s.missions, mission.script_mission);
    }

    /// <summary>
    /// `SetEvent(0)` publishes the first event's own array at once, while the label stays empty
    /// until a frame runs. That frame moves on to the second event, whose two lines are joined by a
    /// newline because `draw_text` is set.
    /// </summary>
    [Fact]
    public void event_text_is_published_and_drawn_only_with_draw_text()
    {
        ClassMission first = add_passed_event(), second = add_event();
        second.text = new string[] { "Run", "to the point" };
        second.draw_text = true;
        start();
        Assert.Same(first.text, s.missions.text_event);
        Assert.Equal("", s.missions.label_help.text);
        frames(1);
        Assert.Equal("Run\nto the point", s.missions.label_help.text);
    }

    /// <summary>
    /// Only the car marked as racer gets an `sc_racer` that points back to the mission and an AI
    /// whose race points are the race-point object. The health bar is checked to read 1000 after
    /// the spawn.
    /// </summary>
    [Fact]
    public void spawned_car_keeps_its_health_bar_and_a_racers_ai_gets_the_race_points()
    {
        ClassMission first = add_event();
        ClassCarCreate racer = add_car(first, 0, 20);
        racer.health_bar = new GameObject("Health").AddComponent<Slider>();
        racer.racer = true;
        add_car(first, 10, 20);
        mission.RacePointObj = point(0, 0);
        start();
        frames(1);
        Transform car = first.objects.car[0];
        Assert.False(car.GetComponent<sc_vehicle>().dellete);
        Assert.Equal(1000, racer.health_bar.value);
        Assert.Same(mission, car.GetComponent<sc_racer>().script_mission);
        Assert.Same(mission.RacePointObj.gameObject, car.GetComponent<RCCAICarController>().Race_points);
        Assert.Null(first.objects.car[1].GetComponent<sc_racer>());
    }

    /// <summary>
    /// The player's car sits `_distance` in front of the spawn spot at (0, 20). Row one, 5 away,
    /// empty and not a mission object, is removed when the event opens, with no frame run. Row two,
    /// 7 away, is beyond 6 and stays. In rows three and four it stays because it is a mission
    /// object or the player is inside.
    /// </summary>
    [Theory]
    [InlineData(5, false, false, true)]
    [InlineData(7, false, false, false)]
    [InlineData(5, true, false, false)]
    [InlineData(5, false, true, false)]
    public void players_empty_car_within_6_of_the_spot_is_removed_unless_a_mission_object(float _distance, bool _mission_object, bool _inside, bool _removed)
    {
        // `Instantiate` returns the copy of the object passed, here the prefab's Transform, so the
        // cast holds.
        Transform own = (Transform)Object.Instantiate(s.car_prefab, new Vector3(0, 0, 20 + _distance), Quaternion.Euler(Vector3.zero));
        s.game.vehicle.Add(own);
        s.player.my_vehicle = own;
        if (_inside) s.player.vehicle = own;
        if (_mission_object) s.missions.objects.Add(own);
        add_car(add_event(), 0, 20);
        start();
        // `!own` uses the stub's bool conversion, which is true once `Destroy` has marked the
        // object destroyed.
        Assert.Equal(_removed, !own);
        Assert.Equal(_removed, !s.game.vehicle.Contains(own));
    }

    /// <summary>
    /// Rows: an armed man who is no cop joins team 4, gets an `sc_band` and keeps the health given
    /// (50). A cop, or a man without a weapon, stays on team 0 with no band, and with health 0
    /// given he reads 100.
    /// </summary>
    [Theory]
    [InlineData(WeaponType.pistol, false, 50, 4, 50)]
    [InlineData(WeaponType.pistol, true, 0, 0, 100)]
    [InlineData(WeaponType.null_weapon, false, 0, 0, 100)]
    public void spawned_armed_man_who_is_no_cop_joins_team_4_with_a_band(WeaponType _weapon, bool _cop, float _health, int _team, float _expected_health)
    {
        // Set on the prefab before the spawn, because `Instantiate` copies field values into the
        // clone.
        s.man_prefab.GetComponent<sc_man>().cop = _cop;
        ClassManCreate create = add_man(add_event(), 3, 20);
        create.weapon = _weapon;
        create.health = _health;
        start();
        sc_man man = mission.@event[0].objects.man[0].GetComponent<sc_man>();
        Assert.Equal(_team, man.team);
        Assert.Equal(_team == 4, man.GetComponent<sc_band>() != null);
        Assert.Equal(_weapon == WeaponType.pistol ? s.pistol : null, man.GetComponent<sc_weapon>().weapon);
        Assert.Equal(_expected_health, man.health);
        // Every spawned man is checked to have his bot turned off and not to be marked for
        // deletion.
        Assert.False(man.GetComponent<sc_bot>().enabled || man.dellete);
    }

    /// <summary>
    /// An entry with a prefab spawns it at its point with its icon. An entry without a prefab
    /// spawns nothing and only changes the icon of its point, from point to enemy, which is why
    /// `objects.@object` holds just one entry.
    /// </summary>
    [Fact]
    public void objects_spawn_with_their_icon_or_only_change_a_points_icon()
    {
        ClassMission first = add_event();
        Transform spot = point(4, 4), marked = point(8, 8);
        s.game.CreateMinimapObject((int)MinimapObject.point, marked, marked.position);
        add_object(first, s.object_prefab, spot, MinimapObject.point);
        add_object(first, null, marked, MinimapObject.enemy);
        start();
        Transform flag = Assert.Single(first.objects.@object);
        Assert.Equal(spot.position, flag.position);
        Assert.Equal((int)MinimapObject.point, s.game.minimap[flag]);
        Assert.Equal((int)MinimapObject.enemy, s.game.minimap[marked]);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void cutscene_hides_hud_and_inputs_and_the_next_event_brings_back_the_players_input_set(bool _in_car)
    {
        // The array holds the same objects that are assigned to the mission's HUD fields, so the
        // later checks on either refer to the same objects.
        GameObject[] hud = { mission.MobileInputObj = new GameObject("Mobile"), mission.MinimapObj = new GameObject("Map"),
            mission.OtherObj = new GameObject("Other"), mission.PlayerInput = new GameObject("Walk"), mission.CarInput = new GameObject("Drive") };
        mission.SkipCutsceneCanvas = new GameObject("Skip");
        mission.SkipCutsceneCanvas.SetActive(false);
        // An object entry with no prefab and no point, only `EditActivateObject`, marks the event
        // as a cutscene.
        add_object(add_event(), null, null, MinimapObject.NULL).EditActivateObject = true;
        add_event();
        start();
        // Opening the cutscene event hides all five HUD parts and shows the skip button.
        Assert.All(hud, part => Assert.False(part.activeSelf));
        Assert.True(mission.SkipCutsceneCanvas.activeSelf);
        // The player's `doing` state decides which input set comes back: drive while seated, walk
        // otherwise.
        if (_in_car) s.player.doing = "sit_vehicle";
        mission.NextEvent(0);
        Assert.True(mission.MobileInputObj.activeSelf && mission.MinimapObj.activeSelf && mission.OtherObj.activeSelf);
        Assert.False(mission.SkipCutsceneCanvas.activeSelf);
        Assert.Equal(!_in_car, mission.PlayerInput.activeSelf);
        Assert.Equal(_in_car, mission.CarInput.activeSelf);
    }

    /// <summary>
    /// The siren is a child of the car prefab, and `Instantiate` copies children and remaps
    /// references, so the clone's `sirena` is its own copy and starts inactive. One frame passes
    /// the first event and the second applies the edit: health 500 minus damage 100 gives 400.
    /// </summary>
    [Fact]
    public void car_edit_damages_moves_marks_starts_and_sends_the_car_to_its_target()
    {
        Transform siren = point(0, 0);
        siren.parent = s.car_prefab;
        siren.gameObject.SetActive(false);
        s.car_prefab.GetComponent<sc_vehicle>().sirena = siren;
        ClassMission first = add_passed_event(), second = add_event();
        add_car(first, 0, 20);
        ClassCarEdit edit = new ClassCarEdit { other_event = true, damage = 100, health = 500, set_position = point(0, 30),
            minimap_icon = MinimapObject.enemy, engine_start = true, go_to_target = true, target_point = point(0, 60) };
        second.edit.car.Add(edit);
        // no such car: skipped
        second.edit.car.Add(new ClassCarEdit { car = 3, health = 1 });
        start();
        frames(2);
        Transform car = first.objects.car[0];
        sc_vehicle vehicle = car.GetComponent<sc_vehicle>();
        Assert.Equal(400, vehicle.health);
        Assert.True(vehicle.engine && vehicle.sirena.gameObject.activeSelf);
        Assert.Equal((int)MinimapObject.enemy, s.game.minimap[car]);
        // The car is moved to (0, 30) and its target is (0, 60), so its velocity points along +z.
        Assert.Equal(new Vector3(0, 0, 10), car.GetComponent<Rigidbody>().velocity);
        Assert.Same(s.game.spawner.nodes[0], car.GetComponent<RCCAICarController>().target);
        Assert.Equal(edit.target_point.position, car.GetComponent<sc_vehicle_bot>().target_pos);
        // After the edit the car has moved forward from 30 without reaching the target at 60.
        Assert.InRange(car.position.z, 30.5f, 59);
    }

    /// <summary>
    /// Health 80 minus damage 30 gives 50. He is moved to (0, 30) with the target at (30, 30), so
    /// his run goes along +x.
    /// </summary>
    [Fact]
    public void man_edit_damages_arms_and_sends_him_running_to_the_target()
    {
        ClassMission first = add_passed_event(), second = add_event();
        add_man(first, 0, 20);
        second.edit.man.Add(new ClassManEdit { other_event = true, damage = 30, health = 80, team = 2, set_position = point(0, 30),
            minimap_icon = MinimapObject.enemy, weapon = WeaponType.pistol, go_to_target = true, target_point = point(30, 30), run = true,
            player_is_enemy = true });
        start();
        frames(2);
        sc_man man = first.objects.man[0].GetComponent<sc_man>();
        Assert.Equal(50, man.health);
        Assert.Equal(2, man.team);
        Assert.Equal((int)MinimapObject.enemy, s.game.minimap[man.transform]);
        Assert.Same(s.pistol, man.GetComponent<sc_weapon>().weapon);
        Assert.NotNull(man.GetComponent<sc_band>());
        Assert.Same(s.player.transform, man.enemy);
        Assert.Equal("run", man.GetComponent<sc_bot>().doing);
        // one frame's run at 6 a second, from the moved spot
        Assert.Equal(new Vector3(0.6f, 0, 30), man.transform.position);
    }

    /// <summary>
    /// A later event's man edit without `player_boss` takes the boss away again.
    /// </summary>
    [Fact]
    public void man_edit_makes_the_player_his_boss_until_an_edit_without_it()
    {
        ClassMission first = add_passed_event(), second = add_event(), third = add_event();
        add_man(first, 0, 20);
        second.edit.man.Add(new ClassManEdit { other_event = true, player_boss = true });
        third.edit.man.Add(new ClassManEdit { other_event = true });
        start();
        frames(5);
        Transform man = first.objects.man[0];
        Assert.Same(s.player.transform, man.GetComponent<sc_band>().boss);
        // He started at z 20; after five frames he is asserted between 18 and 19.5, so he has
        // moved without reaching 18.
        Assert.InRange(man.position.z, 18, 19.5f);
        mission.NextEvent(0);
        Assert.Null(man.GetComponent<sc_band>().boss);
    }

    /// <summary>
    /// Man 0 (the default index) is put straight into seat 1. Man 1 starts at (0, 24), walks to the
    /// car at (0, 20) and sits in seat 0 after 25 frames, 2.5 seconds. The third event's
    /// `get_out_car` applies to man 0 only and clears his vehicle and state.
    /// </summary>
    [Fact]
    public void man_edit_sits_a_man_in_a_car_walks_another_to_it_and_gets_him_out()
    {
        ClassMission first = add_passed_event(), second = add_event(), third = add_event();
        add_car(first, 0, 20);
        add_man(first, 2, 20);
        add_man(first, 0, 24);
        second.edit.man.Add(new ClassManEdit { other_event = true,
            sit_car = new ClassSitCar { sit_car = true, other_event = true, place = 1, engine_start = true, racer = true } });
        second.edit.man.Add(new ClassManEdit { other_event = true, man = 1,
            go_to_car = new ClassSitCar { sit_car = true, other_event = true, engine_start = true, racer = true } });
        third.edit.man.Add(new ClassManEdit { other_event = true, get_out_car = true });
        start();
        frames(1);
        Transform car = first.objects.car[0];
        Transform[] seats = car.GetComponent<sc_vehicle>().place;
        sc_man sitting = first.objects.man[0].GetComponent<sc_man>(), walking = first.objects.man[1].GetComponent<sc_man>();
        Assert.Same(car, sitting.vehicle);
        Assert.Same(seats[1], sitting.transform.parent);
        Assert.Equal("go_to_vehicle", walking.doing);
        frames(25);
        Assert.Same(seats[0], walking.transform.parent);
        Assert.True(car.GetComponent<sc_vehicle>().engine && car.GetComponent<sc_vehicle_bot>().racing);
        Assert.True(car.GetComponent<RCCAICarController>().engine_starting && car.GetComponent<RCCAICarController>().race_started);
        mission.NextEvent(0);
        Assert.Null(sitting.vehicle);
        Assert.Equal("", sitting.doing);
    }

    /// <summary>
    /// Object 0 is moved to (0, 30), marked with the step icon and, through `destroy`, deactivated
    /// rather than removed, so it stays in the list. Object 1 only loses its icon. The point edit
    /// moves the point at (1, 1) to (5, 5) and gives it the finish icon.
    /// </summary>
    [Fact]
    public void object_and_point_edits_move_mark_and_hide()
    {
        ClassMission first = add_passed_event(), second = add_event();
        add_object(first, s.object_prefab, point(4, 4), MinimapObject.point);
        add_object(first, s.object_prefab, point(8, 8), MinimapObject.point);
        second.edit.@object.Add(new ClassObjectEdit { other_event = true, set_position = point(0, 30), minimap_icon = MinimapObject.step, destroy = true });
        second.edit.@object.Add(new ClassObjectEdit { other_event = true, @object = 1, delete_minimap_icon = true });
        second.edit.point = new ClassPointEdit { point = point(1, 1), set_position = point(5, 5), minimap_icon = MinimapObject.finish };
        start();
        frames(1);
        Transform moved = first.objects.@object[0];
        Assert.Equal(new Vector3(0, 0, 30), moved.position);
        Assert.Equal((int)MinimapObject.step, s.game.minimap[moved]);
        Assert.False(moved.gameObject.activeSelf);
        Assert.False(s.game.minimap.ContainsKey(first.objects.@object[1]));
        Assert.Equal(new Vector3(5, 0, 5), second.edit.point.point.position);
        Assert.Equal((int)MinimapObject.finish, s.game.minimap[second.edit.point.point]);
    }

    /// <summary>
    /// The spot's angles are (30, 90, 0), but only the yaw is taken: the player goes from (10, 0,
    /// 0) to (10, 90, 0) and the camera from (20, 0, 0) to (20, 90, 0). With police and two added
    /// stars the wanted score reads 300, and 40 damage leaves the player at 60 health.
    /// </summary>
    [Fact]
    public void player_edit_sets_team_place_with_yaw_only_police_stars_and_damage()
    {
        ClassPlayerEdit edit = add_event().edit.player;
        edit.team = 3;
        edit.set_position = point(5, 5);
        edit.set_position.eulerAngles = new Vector3(30, 90, 0);
        edit.police = true;
        edit.add_star = 2;
        edit.damage = 40;
        s.player.transform.eulerAngles = new Vector3(10, 0, 0);
        s.missions._camera.eulerAngles = new Vector3(20, 0, 0);
        start();
        frames(1);
        Assert.Equal(3, s.player.team);
        Assert.Equal(new Vector3(5, 0, 5), s.player.transform.position);
        Assert.Equal(new Vector3(10, 90, 0), s.player.transform.eulerAngles);
        Assert.Equal(new Vector3(20, 90, 0), s.missions._camera.eulerAngles);
        Assert.Equal(300, s.player.wanted_score);
        Assert.Equal(60, s.player.health);
    }

    /// <summary>
    /// Two men or two cars are listed as death conditions and killed by setting health to 0. Unless
    /// `only_one` is set, both must die, so one death holds the event (rows one and four) and two
    /// move it on. With `only_one` a single death is enough.
    /// </summary>
    [Theory]
    [InlineData(false, false, 1, false)]
    [InlineData(false, false, 2, true)]
    [InlineData(false, true, 1, true)]
    [InlineData(true, false, 1, false)]
    [InlineData(true, true, 1, true)]
    public void death_conditions_need_every_entry_or_any_one(bool _cars, bool _only_one, int _killed, bool _moves)
    {
        ClassMission first = add_event();
        add_event();
        first.next_event.activate = true;
        first.next_event.only_one_car_condition = first.next_event.only_one_man_condition = _only_one;
        for (int i = 0; i < 2; i++)
        {
            if (_cars) add_car(first, i * 10, 20);
            else add_man(first, i * 10, 20);
            (_cars ? first.next_event.car_death : first.next_event.man_death).Add(new ClassEventDeath { @object = i });
        }
        start();
        frames(1);
        Assert.Equal(0, current());
        for (int i = 0; i < _killed; i++)
            if (_cars) first.objects.car[i].GetComponent<sc_vehicle>().health = 0;
            else first.objects.man[i].GetComponent<sc_man>().health = 0;
        frames(1);
        Assert.Equal(_moves ? 1 : 0, current());
    }

    /// <summary>
    /// Two points at (0, 10) and (0, -10), each with radius 5. At z 10 the player is within 5 of
    /// the first but 20 from the second, so "nearer" holds for only one: it moves on only with
    /// `only_one`. With `greater` at z 100 both are farther than 5 and it moves on; at z 10 the
    /// first point is not farther, so it holds.
    /// </summary>
    [Theory]
    [InlineData(false, false, 10, false)]
    [InlineData(true, false, 10, true)]
    [InlineData(false, true, 100, true)]
    [InlineData(false, true, 10, false)]
    public void distance_conditions_need_every_entry_or_any_one_nearer_or_farther(bool _only_one, bool _greater, float _player_z, bool _moves)
    {
        ClassMission first = add_event();
        add_event();
        first.next_event.only_one_condition_distance = _only_one;
        add_distance(first.next_event, MisDistance.point, 5, point(0, 10));
        add_distance(first.next_event, MisDistance.point, 5, point(0, -10));
        first.next_event.distance.ForEach(distance => distance.greater = _greater);
        place_player(0, _player_z);
        start();
        frames(1);
        Assert.Equal(_moves ? 1 : 0, current());
    }

    /// <summary>
    /// He is seated after the event opens, so the two frames differ only in whether he is in the
    /// car: seated, the entry does not count; after getting out, it does.
    /// </summary>
    [Fact]
    public void distance_to_the_player_does_not_count_while_he_sits_in_a_car()
    {
        ClassMission first = add_event();
        add_event();
        add_car(first, 0, 0);
        add_distance(first.next_event, MisDistance.point, 5, point(0, 2));
        first.next_event.distance[0].player_not_car = true;
        start();
        sit(s.player.transform, first.objects.car[0]);
        frames(1);
        Assert.Equal(0, current());
        s.player.GoOutVehicle();
        frames(1);
        Assert.Equal(1, current());
    }

    /// <summary>
    /// Reaching object 0 hides it and removes its icon, yet the event holds until object 1 is
    /// reached too. By then the player has left object 0, so its entry must still count as
    /// collected.
    /// </summary>
    [Fact]
    public void collected_entries_stay_reached_after_the_player_leaves()
    {
        ClassMission first = add_event();
        add_event();
        add_object(first, s.object_prefab, point(0, 10), MinimapObject.point);
        add_object(first, s.object_prefab, point(0, -10), MinimapObject.point);
        add_distance(first.next_event, MisDistance.@object, 3, null);
        add_distance(first.next_event, MisDistance.@object, 3, null);
        first.next_event.type_distance = MisDistanceType.collect;
        first.next_event.collect_delete_minimap = first.next_event.collect_destroy_object = true;
        // Sets a sound clip on the condition before the objects are collected.
        first.next_event.collect_audio = new AudioClip();
        start();
        place_player(0, 10);
        frames(1);
        Transform reached = first.objects.@object[0];
        Assert.False(reached.gameObject.activeSelf || s.game.minimap.ContainsKey(reached));
        Assert.Equal(0, current());
        place_player(0, -10);
        frames(1);
        Assert.Equal(1, current());
    }

    /// <summary>
    /// The player first stands on points[1] while step 0 is points[0], and the step stays 0, so
    /// only the current step is checked. The racer car gets the whole point array at the first
    /// frame.
    /// </summary>
    [Fact]
    public void by_step_checks_one_point_at_a_time_marks_it_and_feeds_the_racers()
    {
        ClassMission first = add_event();
        add_event();
        add_car(first, 50, 50).racer = true;
        mission.RacePointObj = point(0, 0);
        Transform[] points = { point(0, 10), point(10, 10), point(10, 20) };
        foreach (Transform step in points) add_distance(first.next_event, MisDistance.point, 2, step);
        first.next_event.type_distance = MisDistanceType.byStep;
        first.next_event.step_minimap_icon = MinimapObject.step;
        first.next_event.add_to_cars = true;
        start();
        place_player(10, 10);
        frames(1);
        Assert.Equal(points, first.objects.car[0].GetComponent<sc_racer>().points);
        Assert.Equal(0, first.next_event.step);
        Assert.Equal((int)MinimapObject.step, s.game.minimap[points[0]]);
        Assert.False(s.game.minimap.ContainsKey(points[1]));
        // The yaw matches the +x direction from points[0] to points[1].
        Assert.Equal(90, points[0].eulerAngles.y, 3);
        place_player(0, 10);
        frames(1);
        Assert.False(s.game.minimap.ContainsKey(points[0]));
        Assert.Equal((int)MinimapObject.step, s.game.minimap[points[1]]);
        // Reaching points[1] moves the marker to the last point, which gets icon 6 rather than the
        // step icon. The event moves on only after the last point.
        place_player(10, 10);
        frames(1);
        Assert.Equal(6, s.game.minimap[points[2]]);
        Assert.Equal(0, current());
        place_player(10, 20);
        frames(1);
        Assert.Equal(1, current());
    }

    /// <summary>
    /// The first event waits for the player to sit in the car; the second, with `other_event`,
    /// waits for him to get out, and then the third event opens.
    /// </summary>
    [Fact]
    public void player_in_the_car_or_out_of_it_is_a_sit_condition()
    {
        ClassMission first = add_event(), second = add_event();
        add_event();
        add_car(first, 0, 0);
        first.next_event.activate = second.next_event.activate = true;
        first.next_event.sit_car = new ClassNextSitCar { player_activate = true, player_sit_car = true };
        second.next_event.sit_car = new ClassNextSitCar { player_activate = true, other_event = true, player_out_car = true, only_one_condition = true };
        start();
        frames(1);
        Assert.Equal(0, current());
        sit(s.player.transform, first.objects.car[0]);
        frames(2);
        Assert.Equal(1, current());
        s.player.GoOutVehicle();
        frames(1);
        Assert.Equal(2, current());
    }

    /// <summary>
    /// Only man 0 is sat in the car, so the list of two is met only when any single entry is
    /// enough.
    /// </summary>
    [Theory]
    [InlineData(false, false)]
    [InlineData(true, true)]
    public void men_in_cars_need_every_entry_or_any_one(bool _only_one, bool _moves)
    {
        ClassMission first = add_event();
        add_event();
        add_car(first, 0, 0);
        add_man(first, 5, 0);
        add_man(first, 10, 0);
        first.next_event.activate = true;
        first.next_event.sit_car.only_one_condition = _only_one;
        first.next_event.sit_car.man_sit_car.Add(new ClassMSC { man = 0 });
        first.next_event.sit_car.man_sit_car.Add(new ClassMSC { man = 1 });
        start();
        sit(first.objects.man[0], first.objects.car[0]);
        frames(1);
        Assert.Equal(_moves ? 1 : 0, current());
    }

    /// <summary>
    /// 75 seconds shows as "1 : 15". The event opens after start, then 741 frames bring 74.1
    /// seconds and it holds; 20 more reach 76.1 seconds, the timer fires, `temp_timer` goes back to
    /// 0 and the label is turned off.
    /// </summary>
    [Fact]
    public void timer_shows_minutes_and_seconds_then_fires_and_resets()
    {
        ClassMission first = add_event();
        add_event();
        first.next_event.activate = first.next_event.draw_timer = true;
        first.next_event.timer = 75;
        start();
        frames(1);
        Assert.True(s.missions.label_timer.enabled);
        Assert.Equal("1 : 15", s.missions.label_timer.text);
        frames(740);
        Assert.Equal(0, current());
        frames(20);
        Assert.Equal(1, current());
        Assert.Equal(0, first.next_event.temp_timer);
        Assert.False(s.missions.label_timer.enabled);
    }

    /// <summary>
    /// Each drug vehicle is placed on its own point object, and its matching drug point carries a
    /// point icon. Killing targets 0 and 1 hides their points and icons while target 2's point
    /// stays, and the event moves on only when all three are dead.
    /// </summary>
    [Fact]
    public void drugs_condition_hides_each_destroyed_targets_point_and_fires_when_all_three_are()
    {
        ClassMission first = add_event();
        add_event();
        first.next_event.activate = first.next_event.drugs = true;
        s.missions.drugs = new sc_vehicle[3];
        s.missions.drug_points = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            s.missions.drugs[i] = point(i, 0).gameObject.AddComponent<sc_vehicle>();
            s.missions.drug_points[i] = point(i, 0);
            s.game.CreateMinimapObject((int)MinimapObject.point, s.missions.drug_points[i], Vector3.zero);
        }
        start();
        s.missions.drugs[0].health = s.missions.drugs[1].health = 0;
        frames(1);
        Assert.False(s.missions.drug_points[1].gameObject.activeSelf || s.game.minimap.ContainsKey(s.missions.drug_points[1]));
        Assert.True(s.missions.drug_points[2].gameObject.activeSelf);
        Assert.Equal(0, current());
        s.missions.drugs[2].health = 0;
        frames(1);
        Assert.Equal(1, current());
    }

    /// <summary>
    /// Rows: the plain next-event outcome moves to event 1 with no label and no pay. The complete
    /// outcome shows "Mission passed" and pays the mission's 500. The failed outcome shows "Mission
    /// failed" and pays nothing.
    /// </summary>
    [Theory]
    [InlineData(0, 1, "", 0)]
    [InlineData(1, 0, "Mission passed", 500)]
    [InlineData(2, 0, "Mission failed", 0)]
    public void outcome_moves_on_or_completes_and_pays_or_fails_and_pays_nothing(int _type, int _event, string _shown, int _money)
    {
        ClassMission first = add_event();
        add_event();
        ClassNextEvent outcome = _type == 0 ? first.next_event : _type == 1 ? first.mission_complete : first.mission_failed;
        outcome.activate = outcome.next_event = true;
        mission.money = 500;
        start();
        frames(1);
        Assert.Equal(_event, current());
        Assert.Equal(_shown, s.missions.label_help.text);
        Assert.Equal(_money, s.player_sc.money);
    }

    /// <summary>
    /// The mission-wide failure is set on the mission, not on an event: the man spawned by event 0
    /// dies while event 1 runs and the mission still fails.
    /// </summary>
    [Fact]
    public void mission_wide_failure_ends_the_mission_from_any_event()
    {
        ClassMission first = add_passed_event();
        add_event();
        add_event();
        add_man(first, 0, 20);
        mission.mission_failed.activate = true;
        mission.mission_failed.man_death.Add(new ClassEventDeath { other_event = true });
        start();
        frames(1);
        Assert.Equal(1, current());
        first.objects.man[0].GetComponent<sc_man>().health = 0;
        frames(1);
        Assert.Equal("Mission failed", s.missions.label_help.text);
    }

    /// <summary>
    /// Both preferences start at -1 so a change shows a save. On success the scene number 3 and
    /// advanced control 1 are saved and the "Loading" level is loaded. On failure nothing is saved
    /// and the level stays "Mission". In both cases the timer stops counting and its label is
    /// turned off.
    /// </summary>
    [Theory]
    [InlineData(true, 3, 1, "Loading")]
    [InlineData(false, -1, -1, "Mission")]
    public void mission_end_stops_the_mission_and_on_success_only_saves_and_loads_the_next_scene(bool _success, int _scene, int _advanced, string _level)
    {
        PlayerPrefs.SetInt("missionZero", -1);
        PlayerPrefs.SetInt("advancedControl", -1);
        mission.LoadNewScene = mission.OnAdvanstedControl = true;
        mission.NumberLoadScene = 3;
        ClassMission first = add_event();
        first.next_event.activate = first.next_event.draw_timer = true;
        first.next_event.timer = 100;
        start();
        frames(1);
        mission.NextEvent(_success ? 1 : 2);
        float timer = first.next_event.temp_timer;
        frames(1);
        Assert.Equal(timer, first.next_event.temp_timer);
        Assert.False(s.missions.label_timer.enabled);
        Assert.Equal(_success ? "Mission passed" : "Mission failed", s.missions.label_help.text);
        Assert.Equal(_scene, PlayerPrefs.GetInt("missionZero"));
        Assert.Equal(_advanced, PlayerPrefs.GetInt("advancedControl"));
        Assert.Equal(_level, Application.loadedLevelName);
    }

    /// <summary>
    /// A game object named "LevelBase" in the scene makes the mission hide the HUD on some events:
    /// it is hidden on event 0, shown on event 1 and hidden again on event 9, reached after eight
    /// more `NextEvent` calls.
    /// </summary>
    [Fact]
    public void level_base_scene_hides_the_hud_on_the_listed_events_only()
    {
        new GameObject("LevelBase");
        for (int i = 0; i < 10; i++) add_event();
        start();
        frames(1);
        Assert.False(mission.inter.activeSelf || mission.interMinimap.activeSelf || mission.interGUI[0].activeSelf);
        mission.NextEvent(0);
        frames(1);
        Assert.True(mission.inter.activeSelf && mission.interMinimap.activeSelf && mission.interGUI[0].activeSelf);
        for (int i = 1; i < 9; i++) mission.NextEvent(0);
        frames(1);
        Assert.False(mission.inter.activeSelf);
    }

    /// <summary>
    /// The running mission has 500 to pay, and the player's money staying 0 shows that the restart
    /// counts as a failure, not a pass.
    /// </summary>
    [Fact]
    public void hot_restart_fails_the_running_mission()
    {
        mission.money = 500;
        add_passed_event();
        add_event();
        start();
        frames(1);
        mission.HotRestart();
        Assert.Equal("Mission failed", s.missions.label_help.text);
        Assert.Equal(0, s.player_sc.money);
    }

    /// <summary>
    /// Skipping from the cutscene opens event 1, not the last event, though a third event exists.
    /// </summary>
    [Fact]
    public void skip_cutscene_hides_the_skip_button_and_moves_on_one_event()
    {
        mission.SkipCutsceneCanvas = new GameObject("Skip");
        add_object(add_event(), null, null, MinimapObject.NULL).EditActivateObject = true;
        add_event();
        add_event();
        start();
        mission.SkipCutscene();
        Assert.False(mission.SkipCutsceneCanvas.activeSelf);
        Assert.Equal(1, current());
    }

    /// <summary>
    /// After one frame step is 1 and a timer is set. `ClearEvents` empties the spawned car list and
    /// resets the step, the event's timer, the mission-wide timers and each entry's collected and
    /// step-icon flags.
    /// </summary>
    [Fact]
    public void clear_events_empties_object_lists_and_resets_steps_timers_and_collected_entries()
    {
        ClassMission first = add_event();
        add_car(first, 0, 20);
        add_distance(first.next_event, MisDistance.point, 2, point(0, 0));
        add_distance(first.next_event, MisDistance.point, 2, point(0, 9));
        first.next_event.type_distance = MisDistanceType.byStep;
        first.next_event.step_minimap_icon = MinimapObject.step;
        first.next_event.timer = 100;
        mission.mission_complete.temp_timer = 5;
        start();
        frames(1);
        Assert.Equal(1, first.next_event.step);
        mission.ClearEvents();
        Assert.Empty(first.objects.car);
        Assert.Equal(0, first.next_event.step);
        Assert.Equal(0, first.next_event.temp_timer);
        Assert.Equal(0, mission.mission_complete.temp_timer);
        Assert.All(first.next_event.distance, distance => Assert.False(distance.collect || distance.step_icon));
    }

    /// <summary>
    /// Each pair is checked on a list it fills: the mission's own events, or a fresh create, edit
    /// or next-event object.
    /// </summary>
    [Fact]
    public void add_helpers_append_a_new_entry_and_remove_helpers_take_the_last_and_leave_an_empty_list()
    {
        ClassCreate create = new ClassCreate();
        ClassEdit edit = new ClassEdit();
        ClassNextEvent next = new ClassNextEvent();
        check(mission.@event, () => mission.AddEvent(), () => mission.RemoveEvent());
        check(create.create_car, () => mission.AddCar(create), () => mission.RemoveCar(create));
        check(create.create_man, () => mission.AddMan(create), () => mission.RemoveMan(create));
        check(create.create_object, () => mission.AddObject(create), () => mission.RemoveObject(create));
        check(edit.car, () => mission.AddEditCar(edit), () => mission.RemoveEditCar(edit));
        check(edit.man, () => mission.AddEditMan(edit), () => mission.RemoveEditMan(edit));
        check(edit.@object, () => mission.AddEditObject(edit), () => mission.RemoveEditObject(edit));
        check(next.man_death, () => mission.AddDeathObject(next.man_death), () => mission.RemoveDeathObject(next.man_death));
        check(next.sit_car.man_sit_car, () => mission.AddSitCar(next.sit_car.man_sit_car), () => mission.RemoveSitCar(next.sit_car.man_sit_car));
        check(next.distance, () => mission.AddDistance(next.distance), () => mission.RemoveDistance(next.distance));
    }
    /// <summary>
    /// Removing from an empty list leaves it empty. Two adds give two separate instances of exactly
    /// `T`. One remove takes the second and leaves the first in place.
    /// </summary>
    static void check<T>(List<T> _list, System.Action _add, System.Action _remove) where T : class
    {
        _remove();
        Assert.Empty(_list);
        _add();
        _add();
        T first = _list[0];
        Assert.NotSame(first, Assert.IsType<T>(_list[1]));
        _remove();
        Assert.Same(first, Assert.Single(_list));
    }
}
