/*
 * Checks the people's routines and the spawners by touching triggers and waiting, then reading
 * each person's NavMeshAgent destination and speed, its Animator integers and the objects it
 * shows. Seed commands fix the random draws that decide seats, bags, activities and bottles.
 * Destinations are compared with the positions of named places, so each test knows where the
 * person heads next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The people's routines and the spawners.
/// </summary>
public class PeopleTests
{
    /* The bag is drawn 10 seconds after the shopper reaches "con"; the seeds fix the draw. */
    [Theory]
    [InlineData(0f, 0, "plaBag")]
    [InlineData(30f, 0, "myBag")]
    [InlineData(30f, 3, "plaBag")]
    [InlineData(50f, 3, "myBag")]
    public void ShoppersBagFollowsTheLevel(float indi, int seed, string bag)
    {
        Play.Game(2);
        if (indi > 0)
        {
            // The indices are only set for a nonzero indi, so the 0 row keeps level 2's starting
            // levels.
            Play.Indices(0, indi);
        }
        Play.Do("seed " + seed, "touch shopper con hit", "wait 10.1");
        // At indi 30, seed 0 gives myBag and seed 3 still gives plaBag; at 50, seed 3 also gives
        // myBag.
        Assert.True(Play.On("shopper/" + bag));
        // Once the bag is chosen, the shopper heads home; only z is compared.
        Assert.Equal(Play.Find("home").transform.position.z, Play.Get<NavMeshAgent>("shopper").destination.z);
    }

    [Fact]
    public void DinerLeavesAPapercutAtCondition2()
    {
        Play.Game(2);
        Play.Indices(30, 0);
        Vector3 seat = Play.Get<NavMeshAgent>("diner").destination;
        Play.Do("touch diner " + (seat.x == Play.Find("seat1").transform.position.x ? "seat1" : "seat2") + " hit", "wait 20.1");
        // With ente at 30, the diner leaves a papercut 20 seconds after sitting.
        Assert.True(Play.On("diner/papercut"));
    }

    [Fact]
    public void DinerWhoHasNotSatIn15SecondsSitsAtItsNewSeat()
    {
        Play.Game(0);
        Play.Do("seed 2", "wait 15.1");
        Vector3 seat = Play.Get<NavMeshAgent>("diner").destination;
        // Seed 2 and 15.1 seconds without sitting give the diner a new seat, which is read back
        // from its destination before that seat is touched.
        Play.Do("touch diner " + (seat.x == Play.Find("seat1").transform.position.x ? "seat1" : "seat2") + " hit");
        Assert.Equal(30, Play.Get<Animator>("diner").GetInteger("legs"));
    }

    [Fact]
    public void PeopleKeepFacingTheirHeading()
    {
        Play.Game(0);
        Play.Do("wait 1");
        // forward.z of 1 means each person faces straight along +z after one second.
        Assert.All(new[] { "diner", "pedestrian1", "kid" }, person => Assert.Equal(1f, Play.Find(person).transform.forward.z, 3));
    }

    [Fact]
    public void KidSitsAtTheDoorThenGoesHome()
    {
        Play.Game(2);
        Vector3 door = Play.Get<NavMeshAgent>("kid").destination;
        Play.Do("wait 4");
        // Four seconds in, the kid is sitting at the door (legs 30); after 17 seconds it is up
        // again (legs 1).
        Assert.Equal(30, Play.Get<Animator>("kid").GetInteger("legs"));
        Play.Do("wait 13");
        Assert.Equal(1, Play.Get<Animator>("kid").GetInteger("legs"));
        // The door point's name is its destination z divided by 5 and cut to an int: a door at z
        // 10 gives doorPoint2.
        Play.Do("touch kid doorPoint" + (int)(door.z / 5) + " hit");
        Assert.Equal(Play.Find("home").transform.position.z, Play.Get<NavMeshAgent>("kid").destination.z);
        // Home again, the kid's next visit takes it to a seat.
        Play.Do("touch kid home hit", "touch kid doorPoint1 hit");
        // The whole position is compared here, not just one axis.
        Assert.Equal(Play.Find("schoolshit1").transform.position, Play.Get<NavMeshAgent>("kid").destination);
    }

    [Fact]
    public void ParkKidGoesToAnActivityDigsInTheSandboxAndRunsBetweenRunPointsChildren()
    {
        // Seed 1 makes this kid's activity running.
        Play.Do("seed 1");
        Play.Game(2);
        Vector3 aim = Play.Get<NavMeshAgent>("parkKid").destination;
        // The kid's first aim is exactly one of the four activity places.
        Assert.Contains(new[] { "sandbox", "runPoint", "football", "racket" }, place => Play.Find(place).transform.position.Equals(aim));
        // runPoint's first four children are kept so that later destinations can be matched
        // against them.
        Transform[] track = Enumerable.Range(0, 4).Select(i => Play.Find("runPoint").transform.GetChild(i)).ToArray();
        Play.Do("touch parkKid runPoint hit");
        Vector3 run = Play.Get<NavMeshAgent>("parkKid").destination;
        // Touching runPoint sends the kid on to a child of it, never to runPoint itself.
        Assert.NotEqual(Play.Find("runPoint").transform.position, run);
        Play.Do("touch parkKid sandbox hit", "wait 5.1");
        Assert.Equal(30, Play.Get<Animator>("parkKid").GetInteger("legs"));
        // After 5.1 seconds in the sandbox, the kid sits (legs 30) and digs (arms 34).
        Assert.Equal(34, Play.Get<Animator>("parkKid").GetInteger("arms"));
        // Touching a child of runPoint sends the kid back to the track.
        Play.Do("touch parkKid " + track.First(child => child.position.Equals(run)).name + " hit");
        Assert.Contains(track, child => child.position.Equals(Play.Get<NavMeshAgent>("parkKid").destination));
    }

    [Fact]
    public void PedestrianBuysABottleAndWalksOn()
    {
        Play.Game(2);
        Play.Do("seed 1", "touch pedestrian1 vendingMachine hit", "wait 5.1");
        Assert.True(Play.On("pedestrian1/plaBottle1"));
        // With seed 1, 5.1 seconds at the machine leave pedestrian1 holding plaBottle1 and
        // standing at speed 0.
        Assert.Equal(0f, Play.Get<NavMeshAgent>("pedestrian1").speed);
        Play.Do("wait 1");
        Assert.Equal(Play.Find("Jork13").transform.position.x, Play.Get<NavMeshAgent>("pedestrian1").destination.x);
        // One second later it walks on toward Jork13 at speed 10.
        Assert.Equal(10f, Play.Get<NavMeshAgent>("pedestrian1").speed);
    }

    [Fact]
    public void RunnerAndTeacherKeepTheirRoutines()
    {
        Play.Game(2);
        Play.Do("touch runner lap1 hit", "wait 3");
        Assert.Equal(2, Play.Get<Animator>("runner").GetInteger("legs"));
        Assert.Equal(10f, Play.Get<NavMeshAgent>("runner").speed);
        Assert.Equal(16, Play.Get<Animator>("teacher").GetInteger("arms"));
        Play.Do("wait 2.5");
        // After lap1 the runner runs (legs 2) at speed 10; the teacher's arms change from 16 to 17
        // after 2.5 more seconds.
        Assert.Equal(17, Play.Get<Animator>("teacher").GetInteger("arms"));
    }

    [Fact]
    public void SpawnersMakeTheirPeople()
    {
        Play.Game(2);
        Play.Do("wait 1");
        GameObject[] roots = SceneManager.GetSceneAt(0).GetRootGameObjects();
        // Only root objects of scene 0 are counted, so clones spawned under a parent would not
        // count; 52 pedestrians are expected, written as 41 + 11.
        Assert.Equal(41 + 11, roots.Count(go => go.name == "pedestrian(Clone)"));
        Assert.Equal(3, roots.Count(go => go.name == "shopper(Clone)"));
        Assert.Equal(10, roots.Count(go => go.name == "parkKid(Clone)"));
        Assert.Equal(10, roots.Count(go => go.name == "runner(Clone)"));
    }
}
