/*
 * Exercises the enemy jet's random movement and the waypoint mover. Enemy builds a jet with an
 * animated body, bounds of ±30 on x and ±10 on y, and its retarget timing. The enemy tests step
 * the scene and check three things: the local position stays inside the bounds with z at 0, the
 * jet covers the area and rolls both ways, and a jet placed outside is clamped back in. The mover
 * test places three waypoints and checks position, heading and point index along the path.
 */
using UnityEngine;
using Xunit;

public class EnemyPathTests
{
    EnemyJetAI Enemy(float every, float random)
    {
        Scene.Fresh("Scene1");
        EnemyJetAI ai = Scene.Make<EnemyJetAI>("Enemy");
        ai.jet = Scene.Make<Animator>("Body", ai.transform);
        ai.LowerX = -30; ai.UpperX = 30; ai.LowerY = -10; ai.UpperY = 10;
        ai.FixedTime = every; ai.RandomTime = random;
        return ai;
    }

    [Fact]
    public void EnemyMovesRandomlyInsideItsBoundsAndRolls()
    {
        EnemyJetAI ai = Enemy(1, 0.5f);
        float lx = 0, hx = 0, ly = 0, hy = 0;
        int right = 0, left = 0, roll = 0, longest = 0;
        // 1200 steps of 0.05 s simulate 60 s. roll counts consecutive frames with either roll flag
        // set, and longest may reach at most 16 frames, which is 0.8 s.
        for (int i = 0; i < 1200; i++)
        {
            Host.Step(0.05f);
            Vector3 p = ai.transform.localPosition;
            Assert.True(p.x >= -30 && p.x <= 30 && p.y >= -10 && p.y <= 10 && p.z == 0);
            lx = Mathf.Min(lx, p.x); hx = Mathf.Max(hx, p.x); ly = Mathf.Min(ly, p.y); hy = Mathf.Max(hy, p.y);
            bool r = ai.jet.GetBool("Multiroling"), l = ai.jet.GetBool("MultirolingN");
            right += r ? 1 : 0;
            left += l ? 1 : 0;
            roll = r || l ? roll + 1 : 0;
            longest = System.Math.Max(longest, roll);
        }
        // Spans above 30 and 10 are more than half of each full range (60 and 20), so the jet must
        // have wandered rather than stayed near one point.
        Assert.True(hx - lx > 30 && hy - ly > 10 && right > 0 && left > 0);
        Assert.InRange(longest, 1, 16);
    }

    [Fact]
    public void EnemyOutsideItsBoundsIsPutBackInside()
    {
        // Timers of 100 keep the jet from retargeting during the single step, so only the clamp
        // moves it: x goes from 100 to 30, y from -50 to -9.9, and z from 7 to 0.
        EnemyJetAI ai = Enemy(100, 100);
        ai.transform.localPosition = new Vector3(100, -50, 7);
        Host.Step();
        Assert.True(Vector3.Distance(ai.transform.localPosition, new Vector3(30, -9.9f, 0)) < 1e-4f);
    }

    [Fact]
    public void MoverFollowsItsWaypointsAndCountsItsPoint()
    {
        Scene.Fresh("Scene1");
        hoMove1 mover = Scene.Make<hoMove1>("Target");
        mover.waypoints = new Transform[3];
        Vector3[] at = { new Vector3(0, 0, 10), new Vector3(10, 0, 10), new Vector3(10, 0, 20) };
        for (int i = 0; i < 3; i++) (mover.waypoints[i] = new GameObject("Waypoint").transform).position = at[i];
        // From the origin, being at z 5 after 0.5 s means 10 units per second. The mover is
        // halfway to the first waypoint, still faces +z, and its point is still 0.
        Host.Run(0.5f);
        Assert.True(mover.point == 0 && Vector3.Distance(mover.transform.position, new Vector3(0, 0, 5)) < 1e-4f && Vector3.Distance(mover.transform.forward, Vector3.forward) < 1e-4f);
        // By 1.5 s the mover reached the first waypoint at 1 s and has spent 0.5 s heading +x, so
        // x is 5, it faces right, and its point is 1.
        Host.Run(1);
        Assert.True(mover.point == 1 && Vector3.Distance(mover.transform.forward, Vector3.right) < 1e-4f);
        Assert.Equal(5, mover.transform.position.x, 3);
        // The path is 30 units in all and is finished by 3 s, so at 4.5 s the mover rests on the
        // last waypoint with point 2.
        Host.Run(3);
        Assert.True(mover.point == 2 && Vector3.Distance(mover.transform.position, at[2]) < 1e-4f);
    }
}
