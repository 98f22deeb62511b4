/*
 * Places mechanic components straight into a running level 1 and checks their effect on the ball
 * or on bare objects. InALevel opens the level and caches the ball and its Rigidbody2D in fields
 * that every fact then uses. Thing, Zone and Body build plain objects, trigger zones and
 * gravity-free bodies. BallTo is how the ball enters a zone: it moves the ball there at rest and
 * lets physics raise the trigger events. host.Wait advances the game clock, so each assertion
 * reads the state after a known span.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 15: the level mechanics, each group placed in a running level beside the ball.</summary>
public class MechanicsTests : Play
{
	/// <summary>
	/// Set by InALevel; each fact calls it first, because BallTo and the assertions read both
	/// fields.
	/// </summary>
	GameObject ball;
	Rigidbody2D body;

	void InALevel()
	{
		Begin();
		OpenLevel(1);
		ball = Ball();
		body = ball.GetComponent<Rigidbody2D>();
	}

	static GameObject Thing(string name, float x, float y, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Zone(string name, float x, float y, string tag = "Untagged")
	{
		GameObject go = Thing(name, x, y, tag);
		// As a trigger, the zone lets the ball pass through while still firing its enter, stay and
		// exit events.
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	static Rigidbody2D Body(GameObject go)
	{
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		// Without gravity a body stays where it is placed, so any velocity read later comes from
		// the component under test.
		rb.gravityScale = 0;
		return rb;
	}

	/// <summary>Puts the ball at rest at a point and lets two physics steps pass.</summary>
	void BallTo(float x, float y)
	{
		// Zeroing the velocity first stops an earlier push from carrying the ball out of the zone
		// before the zone registers it.
		body.velocity = Vector2.zero;
		ball.transform.position = new Vector3(x, y, 0);
		host.Wait(0.04f);
	}

	[Fact]
	public void SwitchesAndGroups_OpenTheExitWhenEnoughAreOn()
	{
		InALevel();
		Exit exit = GameObject.Find("Exit").GetComponent<Exit>();
		exit.Toggle(false);
		GameObject groupGO = Thing("group", -8, 8);
		// The two switches feed group, which needs 2 before it toggles chain. chain needs 1 before
		// it toggles the exit, so the exit opens only once both switches are on.
		InterruptorGrup group = groupGO.AddComponent<InterruptorGrup>();
		group.required = 2;
		group.targetComponent = "masterToggle";
		group.targetObject = Thing("chain", -8, 7);
		InterruptorGrup chain = group.targetObject.AddComponent<InterruptorGrup>();
		chain.required = 1;
		chain.targetComponent = "exit";
		chain.targetObject = exit.gameObject;
		Interruptor[] switches = new Interruptor[2];
		for (int i = 0; i < 2; i++)
		{
			switches[i] = Zone("switch" + i, -3 + 2 * i, 2).AddComponent<Interruptor>();
			switches[i].targetComponent = "masterToggle";
			switches[i].targetObject = groupGO;
			switches[i].interruptorInner = Thing("inner" + i, 0, 9);
		}
		host.Wait(0.04f);

		BallTo(-3, 2);
		Assert.True(switches[0].interruptorInner.activeSelf);
		Assert.False(exit.GetComponent<BoxCollider2D>().isTrigger);
		BallTo(-1, 2);
		Assert.True(exit.GetComponent<BoxCollider2D>().isTrigger);
		Assert.True(exit.particlesNormal.activeSelf);

		// Leaving the switch, waiting 0.4 s and entering switch0 again turns it off. That drops
		// group below 2, and the exit closes through the chain.
		BallTo(-5, -2);
		host.Wait(0.4f);
		BallTo(-3, 2);
		Assert.False(switches[0].interruptorInner.activeSelf);
		Assert.False(exit.GetComponent<BoxCollider2D>().isTrigger);
	}

	[Fact]
	public void OneTimeTogglesAndCurling()
	{
		InALevel();
		GameObject door = Thing("door", 0, 9);
		door.SetActive(false);
		OneTimeToggle toggle = Zone("toggle", -3, 2).AddComponent<OneTimeToggle>();
		toggle.targetComponent = "enable";
		toggle.targetObject = door;
		toggle.activat = true;
		BallTo(-3, 2);
		Assert.True(door.activeSelf);
		// Unity's overloaded == reports a destroyed object as null, so this shows the toggle
		// removed itself after its one use.
		Assert.True(toggle == null);

		translate mover = Thing("mover", 0, 9).AddComponent<translate>();
		mover.enabled = false;
		Curling curling = Zone("curling", -3, -2).AddComponent<Curling>();
		curling.targetComponent = "translate";
		curling.targetObject = mover.gameObject;
		curling.targetObjects = new GameObject[0];
		// Curling enables its target only while the ball rests in the zone. Moving at 0.5 turns it
		// off, stopping turns it on again, and leaving turns it off.
		BallTo(-3, -2);
		host.Wait(0.04f);
		Assert.True(mover.enabled);
		body.velocity = new Vector2(0.5f, 0);
		host.Wait(0.02f);
		Assert.False(mover.enabled);
		body.velocity = Vector2.zero;
		host.Wait(0.02f);
		Assert.True(mover.enabled);
		BallTo(-6, 2);
		Assert.False(mover.enabled);

		Exit exit = GameObject.Find("Exit").GetComponent<Exit>();
		exit.Toggle(false);
		Curling rest = Zone("rest", -3, 4).AddComponent<Curling>();
		rest.targetComponent = "exit";
		rest.targetObject = exit.gameObject;
		// A ball shot through at 10 units per second does not open the exit; only a ball at rest
		// in the zone does.
		ball.transform.position = new Vector3(-4.5f, 4, 0);
		body.velocity = new Vector2(10, 0);
		host.Wait(0.5f);
		Assert.False(exit.GetComponent<BoxCollider2D>().isTrigger);
		BallTo(-3, 4);
		host.Wait(0.04f);
		Assert.True(exit.GetComponent<BoxCollider2D>().isTrigger);
	}

	[Fact]
	public void ChasersFollowAndExplodeRunnersFlee()
	{
		InALevel();
		GameObject chaserGO = Thing("chaser", -3, 0);
		Rigidbody2D chaserBody = Body(chaserGO);
		chaserGO.AddComponent<CircleCollider2D>();
		Chaser chaser = chaserGO.AddComponent<Chaser>();
		// maxSpeed 2 caps the speed of 10. After 0.5 s the chaser moves right toward the ball at
		// the origin at about 2 and no faster.
		chaser.speed = 10;
		chaser.maxSpeed = 2;
		chaser.target = ball.transform;
		GameObject runnerGO = Thing("runner", -1.5f, 2);
		Rigidbody2D runnerBody = Body(runnerGO);
		Runner runner = runnerGO.AddComponent<Runner>();
		runner.speed = 10;
		runner.maxSpeed = 2;
		runner.target = ball.transform;
		host.Wait(0.5f);
		Assert.True(chaserBody.velocity.x > 1.9f && chaserBody.velocity.magnitude < 2.01f);
		Assert.True(runnerBody.velocity.x < 0 && runnerBody.velocity.y > 0);

		// A trigger tagged killer destroys the chaser that enters it and leaves a PlayerExplosion
		// behind.
		Zone("spikes", -5, -2, "killer");
		chaserGO.transform.position = new Vector3(-5, -2, 0);
		host.Wait(0.04f);
		Assert.True(chaserGO == null);
		Assert.NotNull(GameObject.Find("PlayerExplosion(Clone)"));
	}

	[Fact]
	public void ForceZones_SpeedersWindBouncersAndMagnets()
	{
		InALevel();
		Zone("speeder", -3, 2).AddComponent<Speeder>().force = 100;
		BallTo(-3, 2);
		// A speeder of force 100 leaves the ball moving straight up at exactly 2.
		Assert.Equal(new Vector3(0, 2, 0), (Vector3)body.velocity);

		windForce wind = Zone("wind", -3, -2).AddComponent<windForce>();
		wind.activat = true;
		wind.force = 10;
		BallTo(-3, -2);
		host.Wait(0.1f);
		Assert.True(body.velocity.y > 0.9f);

		Bouncer bouncer = Zone("bouncer", -6, 0).AddComponent<Bouncer>();
		bouncer.force = 100;
		// The wait before the ball arrives lets the bouncer start. The hit launches the ball
		// upward and grows the bouncer past scale 1.
		bouncer.expandSpeed = bouncer.contractSpeed = new Vector3(1, 1, 0);
		host.Wait(0.02f);
		BallTo(-6, 0.7f);
		Assert.True(body.velocity.y > 1.9f);
		Assert.True(bouncer.transform.localScale.x > 1);

		Magnet magnet = Thing("magnet", -3, 6).AddComponent<Magnet>();
		magnet.tPlayer = ball.transform;
		// At (0, 2) the ball is 5 from the magnet (dx 3, dy 4), inside toggleDistance 6. With
		// force -30 the test expects the ball to move toward the magnet, left and up.
		magnet.force = -30;
		magnet.toggleDistance = 6;
		BallTo(0, 2);
		Assert.True(body.velocity.x < 0 && body.velocity.y > 0);
	}

	[Fact]
	public void Gravity_TamerFlipsOnEachMovePointPullsToTheTap()
	{
		InALevel();
		Thing("tamer", 0, 9).AddComponent<GravityTamer>().gravity = 5;
		host.Wait(0.04f);
		// The tamer sets gravity to +5 at start, and each move tap flips its sign.
		Assert.Equal(5, Physics2D.gravity.y);
		Do("tap -2 0", "wait 0.04");
		Assert.Equal(-5, Physics2D.gravity.y);

		GameObject point = Thing("gravityPoint", 0, 9);
		GravityPoint gravityPoint = point.AddComponent<GravityPoint>();
		gravityPoint.particles = Thing("particles", 0, 9);
		host.Wait(0.04f);
		// A tap brings the gravity point to within 0.5 of the tapped spot and shows its particles,
		// which are hidden again within 0.6 s.
		Do("tap 1 2");
		Assert.True(gravityPoint.particles.activeSelf);
		Assert.True((point.transform.position - new Vector3(1, 2, 0)).magnitude < 0.5f);
		Do("wait 0.6");
		Assert.False(gravityPoint.particles.activeSelf);
	}

	[Fact]
	public void Teleports_PortalsPipesAndTransporters()
	{
		InALevel();
		Portal entry = Zone("portalA", -3, 2).AddComponent<Portal>();
		Portal exit = Zone("portalB", -4, -2).AddComponent<Portal>();
		entry.destiny = exit.gameObject;
		exit.offset = 1.5f;
		exit.exitForce = 100;
		BallTo(-3, 2);
		// The exit portal's offset of 1.5 puts the ball at about -4 - 1.5 = -5.5. Its exit force
		// sends the ball left faster than 1.9.
		Assert.InRange(ball.transform.position.x, -5.6f, -5.5f);
		Assert.True(body.velocity.x < -1.9f);

		Pipe pipe = Zone("pipe", -1, 2).AddComponent<Pipe>();
		Pipe other = Zone("otherPipe", -6, 6).AddComponent<Pipe>();
		other.tExit = Thing("pipeExit", -2, -2).transform;
		other.exitForce = 100;
		pipe.destiny = other.gameObject;
		host.Wait(0.04f);
		BallTo(-1, 2);
		// The other pipe releases the ball at tExit (-2, -2). By the end of BallTo's wait the ball
		// has already risen 0.04.
		Assert.Equal(new Vector3(-2, -1.96f, 0), ball.transform.position);
		Assert.True(body.velocity.y > 1.9f);

		Transporter transporter = Zone("transporter", -3, -2).AddComponent<Transporter>();
		transporter.destiny = new Vector3(5, 9, 0);
		// preserveY keeps the box's y of -3.5 and takes x from destiny, giving (5, -3.5). Only the
		// transportable tag makes the box eligible.
		transporter.preserveY = true;
		GameObject box = Thing("box", -3, -2, "transportable");
		Body(box);
		box.AddComponent<BoxCollider2D>();
		host.Wait(0.04f);
		box.transform.position = new Vector3(-3, -3.5f, 0);
		host.Wait(0.04f);
		Assert.Equal(new Vector3(5, -3.5f, 0), box.transform.position);
	}

	[Fact]
	public void BlockersFreezersAndRotationBlockers()
	{
		InALevel();
		// A blocker around the ball at the origin stops the tap from moving it or spending a move.
		// Once the ball leaves the blocker, movementBloqued is cleared.
		Zone("blocker", 0, 0).AddComponent<Bloquer>();
		host.Wait(0.04f);
		Do("tap 6 0", "wait 0.1");
		Assert.Contains("tScore: 3", Screen());
		Assert.Equal(Vector3.zero, ball.transform.position);
		BallTo(-3, 2);
		Assert.False(ball.GetComponent<Player>().movementBloqued);

		GameObject ice = Thing("ice", -3, -2);
		ice.AddComponent<CircleCollider2D>().isTrigger = true;
		FreezePlayer freeze = ice.AddComponent<FreezePlayer>();
		// After entering and leaving the ice, the ball stays frozen as kinematic and the ice's
		// collider is off. Disabling the FreezePlayer component undoes both.
		BallTo(-3, -2);
		BallTo(-5, -2);
		Assert.True(body.isKinematic);
		Assert.False(ice.GetComponent<CircleCollider2D>().enabled);
		freeze.enabled = false;
		Assert.False(body.isKinematic);
		Assert.True(ice.GetComponent<CircleCollider2D>().enabled);

		GameObject wheel = Thing("wheel", 0, 9);
		Rigidbody2D wheelBody = Body(wheel);
		// blockPositive zeroes positive spin within two steps and leaves negative spin unchanged.
		wheel.AddComponent<RotationBlocker>().blockPositive = true;
		wheelBody.angularVelocity = 50;
		host.Wait(0.04f);
		Assert.Equal(0, wheelBody.angularVelocity);
		wheelBody.angularVelocity = -50;
		host.Wait(0.04f);
		Assert.Equal(-50, wheelBody.angularVelocity);
	}

	[Fact]
	public void MoversRotatorsScalersAndPulses()
	{
		InALevel();
		translate mover = Thing("mover", 0, 9).AddComponent<translate>();
		mover.speed = 2;
		mover.direction = new Vector3(3, 0, 0);
		translateInvert shuttle = Thing("shuttle", 0, 9).AddComponent<translateInvert>();
		shuttle.speed = 2;
		shuttle.moveTime = 0.5f;
		shuttle.direction = new Vector3(1, 0, 0);
		rotate spinner = Thing("spinner", 0, 9).AddComponent<rotate>();
		spinner.omega = new Vector3(0, 0, 90);
		ScaleInvert pulse = Thing("pulse", 0, 9).AddComponent<ScaleInvert>();
		pulse.scaleSpeed0 = new Vector3(1, 1, 0);
		pulse.texpand = pulse.tcontract = 0.5f;
		GameObject rocket = Thing("rocket", 0, 9);
		Rigidbody2D rocketBody = Body(rocket);
		Turbo turbo = rocket.AddComponent<Turbo>();
		turbo.force = 100;
		turbo.frequency = 0.5f;
		GameObject wheel = Thing("wheel", 0, 9);
		Rigidbody2D wheelBody = Body(wheel);
		OmegaPulse omega = wheel.AddComponent<OmegaPulse>();
		omega.force = 100;
		omega.invert = true;
		omega.frequency = omega.frequency0 = 0.5f;

		// At 0.56 s the pulse has expanded at 1 per second for about half a second. The turbo and
		// omega pulses have each given a first push at 0.5 s.
		host.Wait(0.56f);
		Assert.True(pulse.transform.localScale.x > 1.4f);
		Assert.True(rocketBody.velocity.y > 1.9f);
		Assert.True(wheelBody.angularVelocity > 1.9f);
		host.Wait(0.5f);
		// At 1.06 s the mover is near 2 × 1.06 = 2.12, so the direction's length of 3 does not
		// scale the speed. The shuttle has gone out for 0.5 s and come back. The spinner has
		// turned about 90 degrees, the pulse has shrunk, the turbo has pushed twice, and the
		// inverted omega pulse has cancelled the first spin.
		Assert.InRange(mover.transform.position.x, 2f, 2.2f);
		Assert.InRange(shuttle.transform.position.x, -0.2f, 0.2f);
		Assert.InRange(spinner.transform.eulerAngles.z, 90f, 100f);
		Assert.True(pulse.transform.localScale.x < 1.1f);
		Assert.True(rocketBody.velocity.y > 3.9f);
		Assert.True(wheelBody.angularVelocity < 0.1f);
	}

	[Fact]
	public void ColourEffects_TransitionsLasersPaintersAndParticles()
	{
		InALevel();
		Material origin = new Material { color = Color.red }, target = new Material { color = Color.green }, current = new Material();
		MaterialColorTransition transition = Thing("fade", 0, 9).AddComponent<MaterialColorTransition>();
		transition.originColor = origin;
		transition.targetColor = target;
		transition.currentMaterial = current;
		transition.duration = 0.5f;
		GameObject laser = Thing("laser", 0, 9);
		Renderer beam = laser.AddComponent<Renderer>();
		laser.AddComponent<LaserEffect>();
		GameObject label = Thing("label", 0, 9);
		Text text = label.AddComponent<Text>();
		label.AddComponent<Outline>();
		TextPainter painter = label.AddComponent<TextPainter>();
		painter.contrast = Master.MasterGO.GetComponent<Themer>().contrast;
		painter.wall = Master.MasterGO.GetComponent<Themer>().wall;

		// The laser renderer flips between shown and hidden from one 0.02 s step to the next.
		host.Wait(0.02f);
		bool shown = beam.enabled;
		host.Wait(0.02f);
		Assert.NotEqual(shown, beam.enabled);
		host.Wait(0.6f);
		// After 0.6 s the 0.5 s transition has reached green. Comparing as Color32 strings ignores
		// float rounding.
		Assert.Equal(((Color32)Color.green).ToString(), ((Color32)current.color).ToString());
		// The painter gives the text the chapter 1 contrast colour and the outline the wall
		// colour. The exit particles' green must lie between the two chapter 1 contrast greens,
		// within 0.01.
		Assert.Equal(Themer.contrast1Ch1.ToString(), text.color.ToString());
		Assert.Equal(Themer.wallCh1.ToString(), label.GetComponent<Outline>().effectColor.ToString());
		Color particles = GameObject.Find("exitParticles").GetComponent<ParticleSystem>().startColor;
		Assert.InRange(particles.g, Themer.contrast2Ch1.g - 0.01f, Themer.contrast1Ch1.g + 0.01f);
	}
}
