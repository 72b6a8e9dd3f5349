/*
 * Checks ragdoll's crash handling and the rider's animator parameters on a fresh scene for each
 * test. The constructor runs one frame, turns the scooter 90 degrees about y, puts the wheel hit
 * at (1, 0, 2) and sets rightcollide to 1; the expected body positions and angle follow from these
 * values.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RiderTests {
	readonly Scene s = Scene.Build();
	ragdoll r { get { return s.ragdoll; } }
	Animator rider { get { return s.sardar.GetComponent<Animator>(); } }

	public RiderTests() {
		Engine.Frame();
		r.target.transform.rotation = Quaternion.Euler(0, 90, 0);
		s.score.scootScr.wh.point = new Vector3(1, 0, 2);
		r.rightcollide = 1;
	}

	void Crash(GameObject into) {
		// Die is expected to deactivate the ragdoll, so each crash turns it back on first.
		r.gameObject.SetActive(true);
		s.collider.hittruck = into;
		r.StartCoroutine(r.Die());
		Engine.Frames(0.1f);
	}

	[Fact]
	public void APotholeCrashPlaysDeathSevenAndPlacesTheBodyBehindTheWheel() {
		Crash(s.potholes.fruitpool[0]);
		Assert.Equal(7, r.dieran);
		Assert.Same(r.diesounds[6], s.score.sC.dieaudio.clip);
		Assert.True(s.score.sC.dieaudio.isPlaying);
		Assert.Equal(7, r.deadReplacement.GetComponent<Animator>().GetInteger("acc"));
		// The body is expected 1.6 off in x and 0.4 up from the wheel hit at (1, 0, 2), facing the
		// scooter's 90 degrees.
		RoadTests.Near(new Vector3(1 - 1.6f, 0.4f, 2), r.deadReplacement.transform.position);
		Assert.Equal(90, r.deadReplacement.transform.eulerAngles.y, 3);
		Assert.True(r.deadReplacement.activeSelf && r.handle.activeSelf);
		Assert.False(r.gameObject.activeSelf);
	}

	[Fact]
	public void AnyOtherCrashPicksDeathOneToFiveAndOffsetsTheBodyToTheSide() {
		var picked = new HashSet<int>();
		// A hundred crashes should show each death from one to five; the position check uses only
		// the last crash.
		for (int k = 0; k < 100; k++) {
			Crash(s.score.poolV.coinPoolVehicles[0]);
			picked.Add(r.dieran);
			Assert.Same(r.diesounds[r.dieran - 1], s.score.sC.dieaudio.clip);
		}
		Assert.Equal(new HashSet<int> { 1, 2, 3, 4, 5 }, picked);
		// The body lands as in a pothole crash, but 3 further along z.
		RoadTests.Near(new Vector3(1 - 1.6f, 0.4f, 2 + 3), r.deadReplacement.transform.position);
	}

	[Fact]
	public void CopyTransformsRecurseCopiesThePoseOntoChildrenMatchedByName() {
		GameObject src = new GameObject("Rider"), arm = new GameObject("Arm"), hand = new GameObject("Hand");
		GameObject dst = new GameObject("Dead"), deadArm = new GameObject("Arm"), deadHand = new GameObject("Hand"), cape = new GameObject("Cape");
		arm.transform.parent = src.transform;
		hand.transform.parent = arm.transform;
		deadArm.transform.parent = dst.transform;
		deadHand.transform.parent = deadArm.transform;
		cape.transform.parent = dst.transform;
		src.transform.position = new Vector3(1, 2, 3);
		arm.transform.localPosition = new Vector3(0, 1, 0);
		arm.transform.localRotation = Quaternion.Euler(30, 0, 0);
		hand.transform.localPosition = new Vector3(0, 0, 1);
		cape.transform.localPosition = new Vector3(9, 9, 9);
		r.CopyTransformsRecurse(src.transform, dst.transform, Vector3.zero);

		RoadTests.Near(src.transform.position, dst.transform.position);
		RoadTests.Near(arm.transform.position, deadArm.transform.position);
		RoadTests.Near(arm.transform.eulerAngles, deadArm.transform.eulerAngles);
		RoadTests.Near(hand.transform.position, deadHand.transform.position);
		// Cape has no namesake under the source, so it keeps its local offset: (1, 2, 3) plus (9,
		// 9, 9) gives (10, 11, 12).
		RoadTests.Near(new Vector3(10, 11, 12), cape.transform.position);
	}

	[Fact]
	public void SuperPoseOnlyWhileTheCapeIsOnAndNotClosing() {
		Assert.False(rider.GetBool("supersardar"));
		s.magnet.supPower = true;
		s.magnet.suptime = 0;
		// One frame with the cape on and suptime at 0 should raise supersardar; after 2.5 s it is
		// expected down, although supPower still holds.
		Engine.Frame();
		Assert.True(rider.GetBool("supersardar"));
		Engine.Frames(2.5f);
		Assert.True(s.magnet.supPower);
		Assert.False(rider.GetBool("supersardar"));
	}

	[Fact]
	public void RiderFollowsTheScooterBankingAndJumping() {
		scooterScr scoot = s.score.scootScr;
		scoot.sardarbank = 0.7f;
		scoot.jumpc = true;
		Engine.Frame();
		Assert.Equal(0.7f, rider.GetFloat("Bank"));
		Assert.True(rider.GetBool("Jump"));
		RoadTests.Near(s.sardar.sardarpos.transform.position, s.sardar.transform.position);

		// With Collide set, Bank is expected to stay at 0.7 while Jump still follows jumpc.
		rider.SetBool("Collide", true);
		scoot.sardarbank = -0.4f;
		scoot.jumpc = false;
		Engine.Frame();
		Assert.Equal(0.7f, rider.GetFloat("Bank"));
		Assert.False(rider.GetBool("Jump"));
	}

	[Fact]
	public void AfterThreeSecondsIdleAVariantPlaysAndTheTimerRestarts() {
		rider.Play("Base Layer.run");
		Engine.Frames(4);
		Assert.Equal(0, rider.GetInteger("Ran"));

		rider.Play("Base Layer.idle");
		float idle = 0;
		// Counts idle time until Ran turns nonzero, giving up at 4 s; a variant is expected after
		// 3 to 3.1 s.
		for (; idle < 4 && rider.GetInteger("Ran") == 0; idle += Time.deltaTime) Engine.Frame();
		Assert.InRange(idle, 3, 3.1f);
		Assert.InRange(rider.GetInteger("Ran"), 1, 3);
		Engine.Frame();
		// One frame later, Ran is expected back at 0 and idletime is expected to restart.
		Assert.Equal(0, rider.GetInteger("Ran"));
		Assert.True(s.sardar.idletime < 0.1f);
	}
}
