/*
 * Each test builds objects with Example.BuildLevel1 or by hand, calls Engine.Frame so that Start
 * and Update run, presses keys through Input, and delivers collision and trigger messages with
 * SendMessage, as nothing simulates physics. The constructor clears every object not given to
 * DontDestroyOnLoad, which also cancels a pending load, and deletes the saved life value so that
 * Level_1 starts from its default lives. Time.clock is never reset, so delays are checked by
 * counting frames after an event. A scene load shows in two ways: the active name changes at once,
 * and the objects vanish at the end of the next frame.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, run as Unity would run it. The stand-in's state is static, so they
/// stay in this one class, which xunit runs one test at a time.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        Engine.Clear();
        PlayerPrefs.DeleteKey("life");
    }

    static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Each axis is rounded to 3 decimal places before comparing, which absorbs float error
        // from summed steps.
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    static Collider2D Collider(string name, string tag = "Untagged")
    {
        // A scene object with only a Collider2D, passed as the other side of a trigger message;
        // its tag decides how the receiving script reacts.
        return new GameObject(name) { tag = tag }.AddComponent<Collider2D>();
    }

    static void Key(KeyCode key)
    {
        // The key is pressed for exactly one frame, so within that frame both GetKey and
        // GetKeyDown are true.
        Input.Press(key);
        Engine.Frame(0.1f);
        Input.Release(key);
    }

    [Fact]
    public void WalkAndJump()
    {
        Example.BuildLevel1();
        GameObject player = GameObject.Find("Player");
        PlayerController controller = player.GetComponent<PlayerController>();
        Animator animator = player.GetComponent<Animator>();
        Engine.Frame(0.1f);
        player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Floor")));
        // One 0.1 s frame of D moves the grounded player 1 unit, which is 10 units a second,
        // facing right.
        Key(KeyCode.D);
        Near(new Vector3(1, 0, 0), player.transform.position);
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(1, animator.GetInteger("State"));
        Key(KeyCode.A);
        Near(new Vector3(0, 0, 0), player.transform.position);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(1, animator.GetInteger("State"));
        // A frame with no key held is expected to bring State from 1 back to 0.
        Engine.Frame(0.1f);
        Assert.Equal(0, animator.GetInteger("State"));
        Key(KeyCode.Space);
        Assert.Equal(2, animator.GetInteger("State"));
        // AddForce adds straight to velocity and nothing integrates it, so the jump shows as
        // velocity.y 10 while the position stays at y 0.
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(controller.isGorunded);
        Key(KeyCode.D);
        // In the air the same 0.1 s of D moves the player only 1/3 unit.
        Near(new Vector3(1 / 3f, 0, 0), player.transform.position);
        Assert.Equal(2, animator.GetInteger("State"));
        Key(KeyCode.Space);
        // Still 10, not 20: a second Space while airborne must add no jump.
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y);
        // Neither an untagged wall nor a Floor that has been left again may leave the player
        // grounded.
        player.SendMessage("OnCollisionEnter2D", new Collision2D(Collider("wall").gameObject));
        Assert.False(controller.isGorunded);
        player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Floor")));
        player.SendMessage("OnCollisionExit2D", new Collision2D(GameObject.Find("Floor")));
        Assert.False(controller.isGorunded);
    }

    [Fact]
    public void PlayerDeath()
    {
        Example.BuildLevel1();
        GameObject player = GameObject.Find("Player");
        Transform camera = Camera.main.transform;
        // The camera is parented so the test can see the death frame take it off the player.
        camera.SetParent(player.transform);
        player.GetComponent<PlayerController>().playable = false;
        Engine.Frame(0.1f);
        Assert.Null(camera.parent);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Assert.Equal((-19000f, 19000f, 190000f), (body.velocity.x, body.velocity.y, body.angularVelocity));
        Assert.NotNull(GameObject.Find("Player"));
        // After 20 more frames (2 s) the name is Level_1 and the Player is gone: the level was
        // loaded and the scene cleared, as nothing rebuilds it here.
        Frames(20);
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void LivesAndGameOver()
    {
        Example.BuildLevel1();
        Engine.Frame(0.1f);
        GameController controller = GameObject.Find("Canvas").GetComponent<GameController>();
        Assert.True(controller.life1.enabled && controller.life2.enabled && controller.life3.enabled);
        // The first hit leaves 2 lives and asks for Level_1 again.
        controller.RestaVida();
        Assert.Equal(2, PlayerPrefs.GetInt("life"));
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);

        // This frame ends the load by clearing the scene; the rebuilt level's first frame then
        // lets Start read the 2 lives.
        Engine.Frame(0.1f);
        Example.BuildLevel1();
        Engine.Frame(0.1f);
        controller = GameObject.Find("Canvas").GetComponent<GameController>();
        GameObject restart = controller.restart.gameObject;
        Assert.False(controller.life1.enabled);
        Assert.True(controller.restart.enabled);
        // The restart Text is still there 19 frames after that first frame and gone one frame
        // later, so it goes about 2 s in.
        Frames(19);
        Assert.NotNull(restart.GetComponent<Text>());
        Engine.Frame(0.1f);
        Assert.Null(restart.GetComponent<Text>());

        PlayerPrefs.SetInt("life", 1);
        // No load is pending, so the scene is cleared by hand before building the level with 1
        // life saved.
        Engine.Clear();
        Example.BuildLevel1();
        Engine.Frame(0.1f);
        controller = GameObject.Find("Canvas").GetComponent<GameController>();
        GameObject player = GameObject.Find("Player");
        GameObject life3 = controller.life3.gameObject;
        Assert.False(controller.life1.enabled || controller.life2.enabled);
        // Losing the last life deletes the saved value rather than storing 0, shows game over,
        // sets State -1 and stops control.
        controller.RestaVida();
        Assert.False(PlayerPrefs.HasKey("life"));
        Assert.True(controller.gameOver.enabled);
        Assert.Equal(-1, player.GetComponent<Animator>().GetInteger("State"));
        Assert.False(player.GetComponent<PlayerController>().playable);
        Engine.Frame(0.1f);
        Assert.Null(life3.GetComponent<Image>());
        // The Canvas is still found after a frame, which shows that no load cleared the scene.
        Assert.True(GameObject.Find("Canvas").GetComponent<GameController>().gameOver.enabled);
    }

    [Fact]
    public void EnemyHit()
    {
        Example.BuildLevel1();
        Engine.Frame(0.1f);
        GameObject player = GameObject.Find("Player");
        // A tagged enemy is expected to cost a life and start the AudioSource that BuildLevel1 set
        // as golpe.
        player.SendMessage("OnTriggerEnter2D", GameObject.Find("enemy").GetComponent<Collider2D>());
        Assert.Equal(2, PlayerPrefs.GetInt("life"));
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        player.SendMessage("OnTriggerEnter2D", Collider("spikes", "undestructibleEnemy"));
        Assert.Equal(1, PlayerPrefs.GetInt("life"));
        player.SendMessage("OnTriggerEnter2D", Collider("bush"));
        Assert.Equal(1, PlayerPrefs.GetInt("life"));

        // With no life left to lose, a hit changes only the enemies, and the level is not reloaded.
        PlayerPrefs.SetInt("life", 0);
        Engine.Clear();
        Example.BuildLevel1();
        Engine.Frame(0.1f);
        player = GameObject.Find("Player");
        player.SendMessage("OnTriggerEnter2D", GameObject.Find("enemy").GetComponent<Collider2D>());
        player.SendMessage("OnTriggerEnter2D", Collider("spikes", "undestructibleEnemy"));
        Engine.Frame(0.1f);
        Assert.Null(GameObject.Find("enemy"));
        Assert.NotNull(GameObject.Find("spikes"));
    }

    [Fact]
    public void MainMenu()
    {
        GameObject menuPlayer = new GameObject("Player");
        Rigidbody2D body = menuPlayer.AddComponent<Rigidbody2D>();
        body.velocity = new Vector2(1, 1);
        ButtonsMethods buttons = new GameObject("Buttons").AddComponent<ButtonsMethods>();
        Example.Set(buttons, "playerRG", body);
        // The first frame is expected to stop the body given as playerRG, which starts moving at
        // (1, 1).
        Engine.Frame(0.1f);
        Assert.Equal((0f, 0f), (body.velocity.x, body.velocity.y));
        buttons.NewGame();
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
        buttons.showCredits();
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
        buttons.goHomeMenu();
        Assert.Equal("Main_Menu", SceneManager.GetActiveScene().name);
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed at once, since the quitting event is static and would stay
        // attached in later tests.
        Application.quitting += onQuit;
        buttons.Exit();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void CameraFollow()
    {
        Example.BuildLevel1();
        Transform player = GameObject.Find("Player").transform;
        player.position = new Vector3(3, 4, 0);
        Engine.Frame(0.1f);
        // The camera matches x and y within the same frame, with no lag, and keeps z at -10.
        Near(new Vector3(3, 4, -10), Camera.main.transform.position);
        player.position = new Vector3(5, 1, 0);
        Engine.Frame(0.1f);
        Near(new Vector3(5, 1, -10), Camera.main.transform.position);
    }

    [Fact]
    public void WinTrigger()
    {
        // Loading and a frame clear any leftovers and set the name to Level_1, so the later change
        // to Main_Menu can be seen.
        SceneManager.LoadScene("Level_1");
        Engine.Frame(0.1f);
        Win win = new GameObject("Finish").AddComponent<Win>();
        win.sprit = new GameObject("WinSprite").AddComponent<SpriteRenderer>();
        win.sprit.enabled = false;
        Engine.Frame(0.1f);
        win.gameObject.SendMessage("OnTriggerEnter2D", Collider("Player", "Player"));
        Assert.True(win.sprit.enabled);
        // The name is Level_1 after 15 frames and Main_Menu after 20, so the menu loads more than
        // 1.5 s and at most 2 s after the touch.
        Frames(15);
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
        Frames(5);
        Assert.Equal("Main_Menu", SceneManager.GetActiveScene().name);
    }

    static void SpawnTrap<T>(string field, Vector3 localPosition) where T : MonoBehaviour, new()
    {
        Transform prefab = new GameObject(field).transform;
        T trap = new GameObject("trap").AddComponent<T>();
        Example.Set(trap, field, prefab);
        Collider2D player = Collider("Player", "Player");
        // Two Player touches and one by an untagged rock must give exactly 2 copies; childCount
        // counts scene objects whose parent is the trap, and Find returns the first copy.
        trap.gameObject.SendMessage("OnTriggerEnter2D", player);
        trap.gameObject.SendMessage("OnTriggerEnter2D", player);
        trap.gameObject.SendMessage("OnTriggerEnter2D", Collider("rock"));
        Assert.Equal(2, trap.transform.childCount);
        Transform copy = GameObject.Find(field + "(Clone)").transform;
        Assert.Same(trap.transform, copy.parent);
        Near(localPosition, copy.localPosition);
    }

    [Fact]
    public void SpawnTraps()
    {
        SpawnTrap<TrampaCaida>("bomb", new Vector3(0, 3, 0));
        SpawnTrap<TrampaSaltona>("saltona", new Vector3(15, 3, 0));
        SpawnTrap<trampaBebe>("bebe", new Vector3(18, -3, 0));
    }

    [Fact]
    public void Bomb()
    {
        GameObject bomb = new GameObject("bomb");
        Animator animator = bomb.AddComponent<Animator>();
        bomb.AddComponent<BombScript>();
        Engine.Frame(0.1f);
        bomb.SendMessage("OnTriggerEnter2D", Collider("rock"));
        Assert.Equal(0, animator.GetInteger("Animation"));
        bomb.SendMessage("OnTriggerEnter2D", Collider("Player", "Player"));
        Assert.Equal(1, animator.GetInteger("Animation"));
    }

    [Fact]
    public void HouseTrap()
    {
        TrampaCasa trap = new GameObject("trap").AddComponent<TrampaCasa>();
        trap.casa = new GameObject("casa").AddComponent<Animator>();
        // No frame runs here, so the handler must work without Start; casa is assigned directly.
        trap.gameObject.SendMessage("OnTriggerStay2D", Collider("rock"));
        Assert.False(trap.casa.GetBool("casaTrampa"));
        trap.gameObject.SendMessage("OnTriggerStay2D", Collider("Player", "Player"));
        Assert.True(trap.casa.GetBool("casaTrampa"));
    }

    static DildoGiftTrigger BuildGiftTrap()
    {
        Example.BuildLevel1();
        GameObject gift = new GameObject("DildoGift");
        gift.AddComponent<Animator>();
        gift.AddComponent<DildoGift>();
        return new GameObject("giftTrigger").AddComponent<DildoGiftTrigger>();
    }

    [Fact]
    public void GiftTrap()
    {
        BuildGiftTrap();
        Engine.Frame(0.1f);
        // With maxTime as the component leaves it, one frame alone triggers the gift.
        Assert.True(GameObject.Find("DildoGift").GetComponent<DildoGift>().triggered);

        Engine.Clear();
        DildoGiftTrigger trigger = BuildGiftTrap();
        // With maxTime set to 5 before the first frame, only the trigger below is expected to
        // start the gift.
        Example.Set(trigger, "maxTime", 5f);
        GameObject gift = GameObject.Find("DildoGift");
        PlayerController player = GameObject.Find("Player").GetComponent<PlayerController>();
        Engine.Frame(0.1f);
        player.isGorunded = true;
        // A touch while the player is grounded does nothing; the same touch triggers the gift once
        // the player is airborne.
        trigger.gameObject.SendMessage("OnTriggerEnter2D", Collider("ball"));
        Assert.False(gift.GetComponent<DildoGift>().triggered);
        player.isGorunded = false;
        trigger.gameObject.SendMessage("OnTriggerEnter2D", Collider("ball"));
        Assert.True(gift.GetComponent<DildoGift>().triggered);
        Engine.Frame(0.1f);
        Assert.True(gift.GetComponent<Animator>().GetBool("SeekForPrey"));
        gift.SendMessage("OnTriggerStay2D", player.GetComponent<Collider2D>());
        // The player can still move after 4 frames but not after 5, so the catch takes more than
        // 0.4 s and at most 0.5 s.
        Frames(4);
        Assert.True(player.playable);
        Engine.Frame(0.1f);
        Assert.False(player.playable);
        Assert.Equal(2, PlayerPrefs.GetInt("life"));
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StrikerTrap()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        PlayerController controller = player.AddComponent<PlayerController>();
        GameObject striker = new GameObject("DildoStriker");
        Animator animator = striker.AddComponent<Animator>();
        striker.AddComponent<DildoStriker>();
        GameObject trigger = new GameObject("arrowTrigger");
        trigger.AddComponent<TriggerArrowDick>();
        Engine.Frame(0.1f);
        Assert.Equal(0, animator.speed);
        striker.SendMessage("OnTriggerEnter2D", player.AddComponent<Collider2D>());
        Assert.True(controller.playable);
        // Any collider sets off the arrow trigger, and the next frame gives the striker speed 1; a
        // Player touch stops control only after activateKill.
        trigger.SendMessage("OnTriggerEnter2D", Collider("ball"));
        Engine.Frame(0.1f);
        Assert.Equal(1, animator.speed);
        striker.SendMessage("activateKill");
        striker.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.False(controller.playable);
    }

    [Fact]
    public void RollingCat()
    {
        GameObject cat = new GameObject("RollingCat");
        cat.AddComponent<CircleCollider2D>();
        cat.AddComponent<RollingCat>();
        GameObject trigger = new GameObject("catTrigger");
        trigger.AddComponent<RollingObstacleTrigger>();
        Frames(3);
        Near(new Vector3(0, 0, 0), cat.transform.position);
        trigger.SendMessage("OnTriggerEnter2D", Collider("ball"));
        Engine.Frame(0.1f);
        Near(new Vector3(-1, 0, 0), cat.transform.position);
        // Rolling 1 unit on the CircleCollider2D's radius of 0.5 turns the cat 1 / 0.5 = 2
        // radians, about 114.59 degrees, compared to 2 places after taking it modulo 360.
        Assert.Equal(Mathf.Rad2Deg * 1 / 0.5f, cat.transform.eulerAngles.z % 360, 2);
    }

    [Fact]
    public void Satellite()
    {
        Animator satellite = new GameObject("Satellite").AddComponent<Animator>();
        GameObject trigger = new GameObject("satelliteTrigger");
        trigger.AddComponent<SatelliteTriggerer>();
        Engine.Frame(0.1f);
        trigger.SendMessage("OnTriggerEnter2D", Collider("ball"));
        Assert.Equal(1, satellite.GetFloat("AnimSpeed"));
    }

    [Fact]
    public void RainbowKiller()
    {
        GameObject rainbow = new GameObject("Rainbow");
        Animator animator = rainbow.AddComponent<Animator>();
        rainbow.AddComponent<RainbowKillerScript>();
        GameObject trigger = new GameObject("rainbowTrigger");
        trigger.AddComponent<ActivateRainbowKiller>();
        Engine.Frame(0.1f);
        Assert.Equal(0, animator.speed);
        trigger.SendMessage("OnTriggerEnter2D", Collider("ball"));
        // The speed stays 0 for 5 frames after the trigger and is 1 after the 6th, so the delay is
        // above 0.5 s and at most 0.6 s.
        Frames(5);
        Assert.Equal(0, animator.speed);
        Engine.Frame(0.1f);
        Assert.Equal(1, animator.speed);
    }

    [Fact]
    public void RisingAndFallingObstacle()
    {
        GameObject obstacle = new GameObject("obstacle");
        Rigidbody2D body = obstacle.AddComponent<Rigidbody2D>();
        obstacle.AddComponent<Obstacle>();
        Engine.Frame(0.1f);
        Assert.Equal(0.1f, body.velocity.y);
        obstacle.SendMessage("StartToFall");
        Engine.Frame(0.1f);
        Assert.Equal(-0.1f, body.velocity.y);
        obstacle.SendMessage("OnTriggerEnter2D", Collider("floor", "Floor"));
        // The body is rising 5 frames after the Floor is touched and falling again 5 frames later,
        // with x still 0.
        Frames(5);
        Assert.Equal(0.1f, body.velocity.y);
        Frames(5);
        Assert.Equal((0f, -0.1f), (body.velocity.x, body.velocity.y));
    }

    [Fact]
    public void BouncingEnemy()
    {
        GameObject enemy = new GameObject("bouncer");
        enemy.transform.position = new Vector3(0.5f, 0, 0);
        enemy.AddComponent<BouncingEnemy>();
        Engine.Frame(0.1f);
        // x moves 1 unit left per 0.1 s frame, while y is 2 · sin(0.5), about 0.959, both times.
        Near(new Vector3(-0.5f, 2 * MathF.Sin(0.5f), 0), enemy.transform.position);
        Engine.Frame(0.1f);
        Near(new Vector3(-1.5f, 2 * MathF.Sin(0.5f), 0), enemy.transform.position);
    }

    [Fact]
    public void MovingObject()
    {
        GameObject mover = new GameObject("mover");
        mover.AddComponent<MoveForward>();
        // Thirty 0.5 s frames (15 s) bring the object to x 30, which is 2 units a second; it is
        // still there then and gone after one more frame.
        Frames(30, 0.5f);
        Near(new Vector3(30, 0, 0), mover.transform.position);
        Assert.NotNull(GameObject.Find("mover"));
        Engine.Frame(0.5f);
        Assert.Null(GameObject.Find("mover"));
    }

    [Fact]
    public void TweenDemo()
    {
        Basics basics = new GameObject("Basics").AddComponent<Basics>();
        basics.cubeA = new GameObject("cubeA").transform;
        basics.cubeB = new GameObject("cubeB").transform;
        // cubeB is placed before any frame, because a tween takes its start value the first time
        // it runs.
        basics.cubeB.position = new Vector3(1, 0, 0);
        for (int loop = 0; loop < 3; loop++)
        {
            Frames(2, 0.5f);
            // After 1 s both cubes have moved (-2, 2, 0) from their starts, and after 2 s they are
            // back; three passes check that this repeats.
            Near(new Vector3(-2, 2, 0), basics.cubeA.position);
            Near(new Vector3(-1, 2, 0), basics.cubeB.position);
            Frames(2, 0.5f);
            Near(new Vector3(0, 0, 0), basics.cubeA.position);
            Near(new Vector3(1, 0, 0), basics.cubeB.position);
        }
    }

    [Fact]
    public void SequenceDemo()
    {
        Transform target = new GameObject("target").transform;
        new GameObject("Sequences").AddComponent<Sequences>().target = target;
        // At 2 s the target is at (4, 2, 0), turned 135 degrees about y, with Y scale 0.2; at 4 s
        // it is back at the origin, unturned, with scale 1.
        Frames(4, 0.5f);
        Near(new Vector3(4, 2, 0), target.position);
        Near(new Vector3(0, 135, 0), target.eulerAngles);
        Assert.Equal(0.2f, target.localScale.y, 3);
        Frames(4, 0.5f);
        Near(new Vector3(0, 0, 0), target.position);
        Near(new Vector3(0, 0, 0), target.eulerAngles);
        Assert.Equal(1, target.localScale.y, 3);
        // At 8 s and at 10 s the target is at the origin again.
        Frames(8, 0.5f);
        Near(new Vector3(0, 0, 0), target.position);
        Frames(4, 0.5f);
        Near(new Vector3(0, 0, 0), target.position);
        Assert.Equal(1, target.localScale.y, 3);
    }
}
