/*
 * Builds the battle scene's objects by hand on a booted RulesGame and checks the staging that runs
 * on them frame by frame through EngineHost. GameScene sets up the Game_Manager, Camera_Manager,
 * Audio_Pool and Audio_Manager instances and steps frames until they have started. Each test then
 * adds the pieces it drives, such as bomb and explosion pools, the CamModeSwitch buttons or
 * Fade_Manager. It then checks parenting, activity and playing state as time passes. Pooled bombs,
 * explosions and music sources are expected to hang under their user while in use and return
 * inactive under their pool afterwards.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The battle's staging on the booted game, GameScene's objects built by the test: bomb and explosion pools, camera modes, music, cloud fade.
public class BattleStagingTests
{
    // What GameScene gives these jobs: Game_Manager with its stage set up (one live bomber with a body, the ground left
    // inactive, as BombPointSetting leaves it), the camera rig (AngleRoot: skyball, main camera), the sound pool, Audio_Manager.
    static Air_Method GameScene()
    {
        GameObject manager = new GameObject("Game_Manager");
        // The object is inactive, so Game_Manager's own Awake and Update never run and its state
        // is set by hand below.
        manager.SetActive(false);
        Game_Manager game = Game_Manager._Game_Manager = manager.AddComponent<Game_Manager>();
        // The private _InitStatusEnd flag is set to true by reflection, since the manager's own
        // startup does not run on the inactive object.
        typeof(Game_Manager).GetField("_InitStatusEnd", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, true);
        game._ThisT = manager.transform;
        game._GroundT = new GameObject("Terrain_01").AddComponent<BoxCollider>().transform;
        // A box 10 high centred at y -300 has its top at -295, the height that the air raid's
        // explosions are placed 100 above.
        game._GroundT.position = new Vector3(0f, -300f, 0f);
        game._GroundT.localScale = new Vector3(5000f, 10f, 5000f);
        game._GroundT.gameObject.SetActive(false);
        Air_Method bomber = Bomber("Bomber");
        // The planes go in legion 0, which is where BombAssignment takes its bombers from in the
        // air raid test.
        game.l_LegionList = new List<LegionList> { new LegionList(), new LegionList() };
        game.l_LegionList[0].l_Data.Add(bomber);

        Camera_Manager cameras = new GameObject("Camera_Manager").AddComponent<Camera_Manager>();
        cameras.l_SkyBallDayM.Add(new Material());
        cameras.l_SkyBallNightM.Add(new Material());
        Transform angle = Child(cameras.transform, "AngleRoot");
        Child(angle, "Skyball_WithoutCap").gameObject.AddComponent<MeshRenderer>();
        Camera camera = Child(angle, "Main Camera").gameObject.AddComponent<Camera>();
        // The tag lets Camera.main find this camera. Its local (0, 0, -100) is the position that
        // Normal mode restores.
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0f, 0f, -100f);

        Audio_Pool pool = new GameObject("Audio_Pool").AddComponent<Audio_Pool>();
        Child(pool.transform, "Audio").gameObject.AddComponent<AudioSource>().gameObject.AddComponent<Audio_Method>();
        new GameObject("Audio_Manager").AddComponent<Audio_Manager>();
        // Runs at most 60 frames, stopping as soon as the camera manager reports its startup done
        // and Audio_Manager has set its static instance.
        for (int i = 0; i < 60 && !(cameras.IsInitStatusEnd() && Audio_Manager._Audio_Manager != null); i++)
            EngineHost.Step();
        return bomber;
    }

    static Air_Method Bomber(string name)
    {
        Air_Method bomber = new GameObject(name).AddComponent<Air_Method>();
        bomber.enabled = false;   // it does not fly here
        bomber._ThisT = bomber.transform;
        bomber._BodyT = Child(bomber._ThisT, "Body");
        // A health and maximum of 100 make the plane count as alive. The air raid test sets health
        // to 0 to drop it from the drop order.
        bomber._PlaneStatus._Health = bomber._PlaneStatus._MaxHealth = 100;
        // This name matches the explosion template's effect child, whose particle the air raid
        // test expects to play.
        bomber._PlaneStatus._BombEffect = "Eff_Bomb_Explosion_01";
        return bomber;
    }

    static Transform Child(Transform parent, string name)
    {
        Transform child = new GameObject(name).transform;
        child.parent = parent;
        return child;
    }

    [Fact]
    public void AirRaid_TheBombFallsFromTheBomber_TheExplosionsPlayOnTheGroundAhead_AndBothGoBackToTheirPools()
    {
        using (RulesGame g = new RulesGame())
        {
            Air_Method bomber = GameScene();
            Game_Manager game = Game_Manager._Game_Manager;
            game._GroundT.gameObject.SetActive(true);   // as the fade leaves it for the air raid
            Bomb_Pool bombs = new GameObject("Bomb_Pool").AddComponent<Bomb_Pool>();
            Transform bombT = Child(bombs.transform, "Eff_Bomb");
            bombT.gameObject.AddComponent<ParticleSystem>();
            // The 2 s return interval, the 1 s explosion wait and the 3 s particle duration set
            // the timing that the asserts below step through.
            bombT.gameObject.AddComponent<Bomb_Method>()._ReturnTimeInterval = 2f;
            Explosion_Pool explosions = new GameObject("Explosion_Pool").AddComponent<Explosion_Pool>();
            explosions._WaitingTime = 1f;
            Transform explosionT = Child(explosions.transform, "Explosion");
            explosionT.gameObject.AddComponent<Explosion_Method>();
            Child(Child(explosionT, "Eff_Bomb_Explosion_01"), "Particle").gameObject.AddComponent<ParticleSystem>().duration = 3f;
            // The templates start inactive, which is the state that returned pool entries are
            // expected to be in.
            bombT.gameObject.SetActive(false);
            explosionT.gameObject.SetActive(false);
            EngineHost.Step();

            // UI_AirRaid's drop: 4 bombs, the first pair charged (level 2), the second not
            List<Explosion_Method> marked = game.BombAssignment(4, new List<int> { 2, 0 });
            // Four bombs in two pairs take two explosions. Only the charged first pair's
            // explosion, at level 2, comes back marked.
            Bomb_Method bomb = bombs.l_UseBombPool[0];
            Explosion_Method first = explosions.l_UseExplosionPool[0];
            Assert.Equal(new[] { first }, marked);
            Assert.Equal(2, explosions.l_UseExplosionPool.Count);
            // The bomb rides on the bomber's body while it falls.
            Assert.Same(bomber._BodyT, bomb.transform.parent);
            Assert.True(bomb._BombP.isPlaying);

            EngineHost.RunSeconds(0.9f);   // the bombs stop falling after 4 / rate + 0.1 s; no explosion yet
            Assert.False(bomb._BombP.isPlaying);
            Assert.False(first.PlayEffActiveself());
            // By 1.4 s the first explosion plays, parented to the ground.
            EngineHost.RunSeconds(0.5f);
            Assert.True(first.PlayEffActiveself() && first.l_ExplosionP[0].isPlaying);
            Assert.Same(game._GroundT, first.transform.parent);
            Vector3 at = first.transform.position;   // 600 ahead of the bomber, 100 above the ground, up to 300 aside
            // For the height, the ground top -295 plus 100 gives -195. A z of 600 is straight
            // ahead, since the bomber faces +z from the origin.
            Assert.True(at.z == 600f && Mathf.Abs(at.y - (-295f + 100f)) < 0.01f && Mathf.Abs(at.x) <= 300f, at.ToString());
            Assert.Single(bombs.l_UseBombPool);

            // Two more seconds return everything. The in-use lists empty, and three entries sit in
            // the explosion pool's used list.
            EngineHost.RunSeconds(2f);
            Assert.Empty(bombs.l_UseBombPool);
            Assert.Empty(explosions.l_UseExplosionPool);
            Assert.Equal(3, explosions.l_UsedExplosionPool.Count);
            Assert.False(bomb.gameObject.activeSelf || first.gameObject.activeSelf);
            Assert.Same(bombs.transform, bomb.transform.parent);
            Assert.Same(explosions.transform, first.transform.parent);

            // the lead bomber down: its wingman's drop is the one marked
            Air_Method wingman = Bomber("Wingman");
            game.l_LegionList[0].l_Data.Add(wingman);
            // With the lead bomber's health at 0, the drop of 2 bombs falls to the next live plane
            // in legion 0. Its single charged pair gives the marked explosion.
            bomber._PlaneStatus._Health = 0;
            marked = game.BombAssignment(2, new List<int> { 2 });
            Assert.Equal(new[] { explosions.l_UseExplosionPool[0] }, marked);
            Assert.Same(wingman._BodyT, bombs.l_UseBombPool[0].transform.parent);
        }
    }

    // The bottom bar's "CamModeSwitch": the main button, and ButtonRoot with Mode00..02 (tweens, a selection mark each).
    static Transform CamModeSwitch()
    {
        // The main button has no parent. Both it and each mode button get their sprite, button and
        // custom button setup from Button.
        Transform root = Button(null, "CamModeSwitch");
        Transform buttons = Child(root, "ButtonRoot");
        for (int i = 0; i < 3; i++)
        {
            Transform mode = Button(buttons, "Mode0" + i);
            mode.gameObject.AddComponent<TweenPosition>();
            mode.gameObject.AddComponent<TweenScale>();
            Child(mode, "Select");
        }
        EngineHost.Step();   // the buttons set themselves up
        return root;
    }

    static Transform Button(Transform parent, string name)
    {
        Transform button = new GameObject(name).transform;
        button.parent = parent;
        button.gameObject.AddComponent<UISprite>();
        // The normal sprite follows the button's name, so after a choice the main button shows the
        // chosen mode's sprite, such as Mode01_Off.
        button.gameObject.AddComponent<UIButton>().normalSprite = name + "_Off";
        button.gameObject.AddComponent<UI_CustomButton>()._IsChangeSprite = true;
        return button;
    }

    [Fact]
    public void CamMode_TheModeButtonsPutTheCameraBesideOrBehindALivePlane_AndBackToNormal_AndTheBottomButtonTogglesDynamic()
    {
        using (RulesGame g = new RulesGame())
        {
            Transform plane = GameScene()._ThisT;
            // The plane sits 300 ahead on z so the camera's aim can be checked against it.
            plane.position = new Vector3(0f, 0f, 300f);
            Camera_Manager cameras = Camera_Manager._Camera_Manager;
            Transform camera = Camera.main.transform, angle = camera.parent, listener = Audio_Manager._Audio_Manager._ThisT;
            CamModeUI ui = new CamModeUI();
            ui.SetUI(CamModeSwitch());

            // Mode01 picks Dynamic: the camera leaves AngleRoot for the manager's root, the audio
            // listener moves onto the camera, and the camera turns to the plane.
            ui.CheckButton(ui.a_ButtonB[1]);
            EngineHost.Step();
            Assert.Equal(CamModeType.Dynamic, cameras._CamModeType);
            Assert.Equal("Mode01_Off", ui._MainB._ButtonS.spriteName);
            Assert.Same(cameras._ThisT, camera.parent);
            Assert.Same(camera, listener.parent);
            Assert.True(Vector3.Angle(camera.forward, plane.position - camera.position) < 0.1f);   // looks at the plane

            // Tail mode looks along the plane's heading from behind it; a positive dot product
            // means the plane is ahead of the camera.
            ui.CheckButton(ui.a_ButtonB[2]);
            EngineHost.Step();
            Assert.Equal(CamModeType.Tail, cameras._CamModeType);
            Assert.True(Vector3.Angle(camera.forward, plane.forward) < 0.1f && Vector3.Dot(plane.position - camera.position, plane.forward) > 0f);

            // Normal puts everything back. The camera returns under AngleRoot at its original
            // local position, the listener returns under the manager, and both follow components
            // are switched off.
            ui.CheckButton(ui.a_ButtonB[0]);
            EngineHost.Step();
            Assert.Equal(CamModeType.Normal, cameras._CamModeType);
            Assert.Same(angle, camera.parent);
            Assert.Equal(new Vector3(0f, 0f, -100f), camera.localPosition);
            Assert.Same(cameras._ThisT, listener.parent);
            Assert.False(camera.GetComponent<DynamicCam>().enabled || camera.GetComponent<TailCam>().enabled);

            GameObject uiRoot = new GameObject("UI Root");
            uiRoot.SetActive(false);
            // UI Root is inactive, so UI_Manager's own Awake does not run and only
            // Bottom_CamModeChange is exercised.
            UI_Manager screen = uiRoot.AddComponent<UI_Manager>();
            screen._SelectedButton = ui._MainB;
            // The bottom button toggles between Normal and Dynamic. From Normal it goes to
            // Dynamic, and a second press returns to Normal with the camera back under AngleRoot.
            screen.Bottom_CamModeChange();
            Assert.Equal(CamModeType.Dynamic, cameras._CamModeType);
            screen._SelectedButton = ui._MainB;
            screen.Bottom_CamModeChange();
            Assert.Equal(CamModeType.Normal, cameras._CamModeType);
            Assert.Same(angle, camera.parent);
        }
    }

    [Fact]
    public void Music_TheStagesAirMusicPlaysOnAPooledSource_AtTheAirRaidTheGroundMusicTakesOver_AndTheAirSourceIsFreed()
    {
        using (RulesGame g = new RulesGame())
        {
            GameScene();
            Audio_Manager audio = Audio_Manager._Audio_Manager;
            // One frame after the scene starts, _BGM_AM holds the level's air music, playing in a
            // loop under Audio_Manager.
            EngineHost.Step();
            Audio_Method air = audio._BGM_AM;
            Assert.Equal(g.Game._LevelData._AirBgm, air._AudioSource.clip.name);
            Assert.True(air._AudioSource.isPlaying && air._AudioSource.loop);
            Assert.Same(audio._ThisT, air.transform.parent);

            // Switching to S_Attack brings in the ground music on _BGM_AM within one frame. The
            // air source is stopped, deactivated and returned under Audio_Pool.
            Game_Manager._Game_Manager._GameStatus = GameStatus.S_Attack;
            EngineHost.Step();
            Audio_Method ground = audio._BGM_AM;
            Assert.Equal(g.Game._LevelData._GroundBgm, ground._AudioSource.clip.name);
            Assert.True(ground._AudioSource.isPlaying);
            Assert.False(air.gameObject.activeSelf || air._AudioSource.isPlaying);
            Assert.Same(Audio_Pool._Audio_Pool.transform, air.transform.parent);
        }
    }

    [Fact]
    public void Fade_CloudsCoverTheMoveOverTheGround_ThenGameManagerGoesOnToTheAirRaid()
    {
        using (RulesGame g = new RulesGame())
        {
            Transform plane = GameScene()._ThisT;
            Game_Manager game = Game_Manager._Game_Manager;
            // The ground lies 2000 ahead and 300 below, so the offset passed to FadeOutCheck is
            // (0, -300, 2000).
            game._GroundT.position = new Vector3(0f, -300f, 2000f);
            Fade_Manager fade = new GameObject("Fade_Manager").AddComponent<Fade_Manager>();
            ParticleSystem clouds = Child(fade.transform, "Clouds").gameObject.AddComponent<ParticleSystem>();
            EngineHost.Step();
            // After its first frame the fade manager has finished its startup and is inactive.
            Assert.True(fade.IsInitStatusEnd() && !fade.gameObject.activeSelf);

            // Game_Manager (S_Wate, air raid ready) asks each frame and goes on to S_Attack once the fade lets it
            float start = Time.time;
            // FadeOutCheck is called each frame with a 5 s fade and the offset to move by. It
            // returns false while the clouds play and the ground stays hidden, then true about 5 s
            // in.
            while (!fade.FadeOutCheck(5f, game._GroundT.position - game._ThisT.position))
            {
                Assert.True(clouds.isPlaying && !game._GroundT.gameObject.activeSelf);
                EngineHost.Step();
            }
            // The upper bound of 5.05 s allows a little past the 5 s mark for the frame that ends
            // the fade.
            Assert.InRange(Time.time - start, 5f, 5.05f);
            Assert.False(clouds.isPlaying);
            Assert.True(game._GroundT.gameObject.activeSelf);
            // Only the horizontal part of the offset is applied: (0, -300, 2000) moves both the
            // manager and the plane from the origin to (0, 0, 2000).
            Assert.Equal(new Vector3(0f, 0f, 2000f), game._ThisT.position);
            Assert.Equal(new Vector3(0f, 0f, 2000f), plane.position);
            // Given 10.05 s more, the fade object has switched itself off again after the
            // fade-out.
            EngineHost.RunSeconds(10.05f);
            Assert.False(fade.gameObject.activeSelf);
        }
    }
}
