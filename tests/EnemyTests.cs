/*
 * Checks the enemy spawner in two ways. The first test spawns clones of a prefab into a zone and
 * checks that they face the player's head, hurt the player in a swarm attack and die to boxes. The
 * second test feeds kills straight to the spawner and checks how its settings tighten.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void SpawnerSpawnsHoveringEnemiesThatHurtAndDieToBoxes()
    {
        PlayerHealth health = Make<PlayerHealth>();
        health.hurtPlane = health.gameObject.AddComponent<MeshRenderer>();
        // Enemies aim at this child, which sits 1.6 units above the object that holds the health.
        Transform target = new GameObject("Head").transform;
        target.parent = health.transform;
        target.localPosition = new Vector3(0f, 1.6f, 0f);

        Collider zone = Make<Collider>();
        zone.transform.position = new Vector3(0f, 5f, 10f);
        // The zone is centred at (0, 5, 10) and scaled 4 by 2 by 4, and every spawned enemy must
        // end up inside its bounds.
        zone.transform.localScale = new Vector3(4f, 2f, 4f);
        GameObject prefab = new GameObject("Enemy");
        prefab.tag = "enemy";
        // The prefab hangs under an inactive parent, so tag searches skip it. Instantiate copies
        // activeSelf but gives the clone no parent, so the clones are active and are the only ones
        // counted.
        prefab.transform.parent = new GameObject("Prefabs").transform;
        prefab.transform.parent.gameObject.SetActive(false);
        prefab.AddComponent<EnemyBehavior>().speed = 20f;
        prefab.AddComponent<EnemyLookAt>();

        Spawner spawner = Make<Spawner>();
        spawner.enemyPrefab = prefab;
        spawner.target = target;
        spawner.zone = zone;
        // With a 0.1 spawn time, all three enemies fit into the 120 frames (2 s). The 1000 swarm
        // delay keeps them from attacking during the checks that follow.
        spawner.spawnTime = 0.1f;
        spawner.maxEnemies = 3;
        spawner.swarmAttackDelay = 1000f;
        new GameObject("SpawnPoint").transform.parent = spawner.transform;
        spawner.transform.GetChild(0).position = new Vector3(0f, 10f, 20f);

        Frames(120);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
        Assert.Equal(3, enemies.Length);
        foreach (GameObject e in enemies)
        {
            EnemyBehavior enemy = e.GetComponent<EnemyBehavior>();
            Assert.True(enemy.state == EnemyState.Hover || enemy.state == EnemyState.SwitchPosition);
            Vector3 p = e.transform.position, min = zone.bounds.min, max = zone.bounds.max;
            Assert.True(p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z);
            Assert.True(Vector3.Dot(e.transform.forward, (target.position - p).normalized) > 0.99f);
        }

        // Filling the timer to the delay sets off a swarm attack, and after 240 frames (4 s) the
        // player is down to 2 hp.
        spawner.swarmAttackTimer = spawner.swarmAttackDelay;
        Frames(240);
        Assert.Equal(2, health.hp);

        GameObject box = new GameObject("Box");
        box.tag = "box";
        // The same box hits the same enemy twice, yet only one kill counts and only one enemy
        // disappears.
        enemies[0].SendMessage("OnCollisionEnter", new Collision(box));
        enemies[0].SendMessage("OnCollisionEnter", new Collision(box));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy").Length);
        Assert.Equal(1, spawner.killedEnemies);
        Assert.Equal(2, spawner.enemyCount);
    }

    [Fact]
    public void DifficultyRisesWithKills()
    {
        Spawner spawner = Make<Spawner>();
        Frames(1);
        int[] steps = { 5, 10, 20, 30 };
        // Each row holds spawnTime, maxEnemies and swarmAttackDelay after 5, 10, 20 and 30 kills;
        // at 10 kills, for example, they are 5, 7 and 3.
        float[][] expected = { new[] { 6f, 6f, 3f }, new[] { 5f, 7f, 3f }, new[] { 4f, 8f, 2f }, new[] { 4f, 9f, 1f } };
        for (int i = 0; i < steps.Length; i++)
        {
            while (spawner.killedEnemies < steps[i])
            {
                // A null enemy must still raise killedEnemies, or this loop never ends.
                spawner.EnemyDied(null);
            }
            Assert.Equal(expected[i], new[] { spawner.spawnTime, spawner.maxEnemies, spawner.swarmAttackDelay });
        }
    }
}
