using UnityEngine;
using Xunit;

public class RaceSceneTests : SceneTest
{
	[Fact]
	public void SprayPoolTakesItsTenCopiesInTurn()
	{
		Scene.Build();
		ObjectPooling pool = Get<ObjectPooling>("SprayPool");
		DestoryMyself[] sprays = pool.GetComponentsInChildren<DestoryMyself>();
		Assert.Equal(10, sprays.Length);
		Assert.Null(GameObject.Find("Spray(Clone)"));

		// WaterSide shows copy 0 at the given position and yaw with x scale -1. It is still active
		// at 1.95 seconds, and by 4.05 both the object and its script are off.
		pool.WaterSide(new Vector3(1, 2, 3), new Vector3(0, 90, 0), 0, true);
		Assert.True(sprays[0].gameObject.active && sprays[0].enabled);
		Assert.Equal("(1, 2, 3)", sprays[0].transform.position.ToString());
		Assert.Equal(90, sprays[0].transform.eulerAngles.y);
		Assert.Equal(-1, sprays[0].transform.localScale.x);
		Scene.Wait(1.95f);
		Assert.True(sprays[0].gameObject.active);
		Scene.Wait(2.1f);
		Assert.False(sprays[0].gameObject.active || sprays[0].enabled);

		// Ten WaterCenter calls take copies 1 to 9 and then 0 again, hence i % 10. Copy 0 ends at
		// x 10 with scale 1.
		for (int i = 1; i <= 10; i++)
		{
			pool.WaterCenter(new Vector3(i, 0, 0), new Vector3(), 0);
			Assert.True(sprays[i % 10].gameObject.active);
		}
		Assert.Equal(1, sprays[0].transform.localScale.x);
		Assert.Equal(10, sprays[0].transform.position.x);
		// Copy 5 is still active at 2.95 seconds, and after 5.05 in all no Spray(Clone) is found.
		Scene.Wait(2.95f);
		Assert.True(sprays[5].gameObject.active);
		Scene.Wait(2.1f);
		Assert.Null(GameObject.Find("Spray(Clone)"));
	}

	[Fact]
	public void OddScenesAreMirroredTracks()
	{
		// Scene 3 is odd. The props and the time point turn 180 degrees about y while their parent
		// Props does not, the texture flips to x scale -1, and SpareStart moves to (12, 0, 30).
		GameManager.currentScence = 3;
		Scene.Build();
		Material track = Get<ScenceWidgetManger>("TrackWidgets").material;
		// The 0.1 offset set here reads 0.4 at 0.15 seconds and 0.1 again at 0.35, to four
		// decimals.
		track.mainTextureOffset = new Vector2(0.1f, 0);
		Scene.Wait(0.15f);
		Assert.Equal("(0, 0, 0)", GameObject.Find("Props").transform.eulerAngles.ToString());
		Assert.Equal("(0, 180, 0)", GameObject.Find("Prop1").transform.eulerAngles.ToString());
		Assert.Equal("(0, 180, 0)", GameObject.Find("Prop2").transform.eulerAngles.ToString());
		Assert.Equal("(0, 180, 0)", GameObject.Find("TimePoint").transform.eulerAngles.ToString());
		Assert.Equal("(-1, 1)", track.mainTextureScale.ToString());
		Assert.Equal("(12, 0, 30)", GameObject.Find("SpareStart").transform.position.ToString());
		Assert.Equal(0.4f, track.mainTextureOffset.x, 4);
		Scene.Wait(0.2f);
		Assert.Equal(0.1f, track.mainTextureOffset.x, 4);
	}

	[Fact]
	public void EvenScenesStayAsBuilt()
	{
		// Scene 2 keeps every angle at zero, the texture scale at (1, 1) and SpareStart at the
		// origin, and its track offset reads 0.5.
		GameManager.currentScence = 2;
		Scene.Build();
		Scene.Wait(0.15f);
		Assert.Equal("(0, 0, 0)", GameObject.Find("Prop1").transform.eulerAngles.ToString());
		Assert.Equal("(0, 0, 0)", GameObject.Find("TimePoint").transform.eulerAngles.ToString());
		Material track = Get<ScenceWidgetManger>("TrackWidgets").material;
		Assert.Equal("(1, 1)", track.mainTextureScale.ToString());
		Assert.Equal("(0, 0, 0)", GameObject.Find("SpareStart").transform.position.ToString());
		Assert.Equal(0.5f, track.mainTextureOffset.x);
	}

	[Fact]
	public void UIKeepsItsPlaceOnAnyScreen()
	{
		// Host.Reset does not restore the screen size, so it is set back to 800 by 480 for later
		// tests. No frame is played after that, so the asserted positions are those set on the
		// 1600 by 960 screen.
		Host.screenWidth = 1600;
		Host.screenHeight = 960;
		Scene.Build();
		Scene.Wait(Scene.FrameTime);
		Host.screenWidth = 800;
		Host.screenHeight = 480;
		Assert.Equal("(1400, 120, 2)", GameObject.Find("Speedometer").transform.position.ToString());
		Assert.Equal("(350.8, 521.4, 2)", GameObject.Find("Map").transform.position.ToString());
	}

	[Fact]
	public void SkyBoxScrollsItsRenderersMaterial()
	{
		Scene.Build();
		Scene.Wait(2f);
		Assert.Equal(0.02f, Get<Renderer>("SkyBox").sharedMaterial.mainTextureOffset.x, 4);
	}

	[Fact]
	public void TestLoopsIdleAndJumpWhileActive()
	{
		Scene.Build();
		// By 0.75 seconds idle and jc are queued and the vertical velocity is still 0, and 0.1
		// later it is 0.1. Four clips are queued by 10.35 seconds, and after deactivation none are
		// added and the velocity stays 0.1.
		Animation animation = Get<Animation>("Test");
		Rigidbody body = Get<Rigidbody>("Test");
		Scene.Wait(0.75f);
		Assert.Equal(new[] { "PlayQueued(idle)", "PlayQueued(jc)" }, animation.played);
		Assert.Equal(0, body.velocity.y);
		Scene.Wait(0.1f);
		Assert.Equal(0.1f, body.velocity.y);

		Scene.Wait(9.5f);
		Assert.Equal(4, animation.played.Count);
		animation.gameObject.active = false;
		Scene.Wait(10.5f);
		Assert.Equal(0.1f, body.velocity.y);
		Assert.Equal(4, animation.played.Count);
	}

	[Fact]
	public void TestMotorPitchesOnAClick()
	{
		Scene.Build();
		Rigidbody body = Get<Rigidbody>("TestMotor");
		// A one-frame press gives velocity (0, 10000, 0) and angular velocity (-15000, 0, 0), and
		// at (20, 0, 100) it gives -30000 on x. Host.Frame clears mouseDown after each frame, so
		// it is set again.
		Scene.Wait(0.5f);
		Assert.Equal("(0, 0, 0)", body.velocity.ToString());
		Host.mouseDown = true;
		Scene.Wait(Scene.FrameTime);
		Assert.Equal("(0, 10000, 0)", body.velocity.ToString());
		Assert.Equal("(-15000, 0, 0)", body.angularVelocity.ToString());

		body.transform.position = new Vector3(20, 0, 100);
		Host.mouseDown = true;
		Scene.Wait(Scene.FrameTime);
		Assert.Equal("(-30000, 0, 0)", body.angularVelocity.ToString());
	}

	[Fact]
	public void AnythingEnteringTheTriggerStartsTheTrain()
	{
		Scene.Build();
		// Any collider should start the train; the buoy's is passed, and the Train animation
		// records one Play().
		Send("TrainTrigger", "OnTriggerEnter", Get<Collider>("Buoy"));
		Assert.Equal(new[] { "Play()" }, Get<Animation>("Train").played);
	}

	[Fact]
	public void BoatHeadFlagsTouchingASideWall()
	{
		Scene.Build();
		MotorBoatControl boat = Get<MotorBoatControl>("Boat");
		// The flag follows BoatHead's last collision message. The buoy leaves it false, the wall
		// sets it, an exit even with the buoy clears it, and a stay with the wall sets it again.
		Send("BoatHead", "OnCollisionEnter", new Collision(GameObject.Find("Buoy")));
		Send("BoatHead", "OnCollisionStay", new Collision(GameObject.Find("Buoy")));
		Assert.False(boat.isTouchSide);
		Send("BoatHead", "OnCollisionEnter", new Collision(GameObject.Find("Wall")));
		Assert.True(boat.isTouchSide);
		Send("BoatHead", "OnCollisionExit", new Collision(GameObject.Find("Buoy")));
		Assert.False(boat.isTouchSide);
		Send("BoatHead", "OnCollisionStay", new Collision(GameObject.Find("Wall")));
		Assert.True(boat.isTouchSide);
	}
}
