/*
 * Spawns enemies at random child transforms of this object and regularly orders one of them to
 * attack. Every spawnTime seconds it creates an enemy, if fewer than maxEnemies are alive. Every
 * swarmAttackDelay seconds it picks one random enemy in Hover or SwitchPosition and sets its
 * shouldAttack. EnemyDied updates the counts and tightens the timings at kill milestones.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawner : MonoBehaviour
{
    public GameObject enemyPrefab;

    public Transform target;
    public Collider zone;
    public int enemyCount;
    public int killedEnemies;
    public int maxEnemies = 6;

    public float spawnTime = 7;
    public float spawnTimer = 0f;

    public float swarmAttackDelay = 3;
    public float swarmAttackTimer = 0;

    private List<EnemyBehavior> spawnedEnemies;

    // Use this for initialization
    void Start()
    {
        spawnedEnemies = new List<EnemyBehavior>();
    }

    // Update is called once per frame
    void Update()
    {
        spawnTimer += Time.deltaTime;
        // The timer resets even when the cap blocks a spawn, so the next attempt waits a full
        // interval.
        if (spawnTimer > spawnTime)
        {
            if (enemyCount < maxEnemies)
            {
                SpawnRandom();
                enemyCount++;
            }
            spawnTimer = 0;
        }

        swarmAttackTimer += Time.deltaTime;
        if (swarmAttackTimer >= swarmAttackDelay)
        {
            SetAttack();
            swarmAttackTimer = 0;
        }
    }
    void SetAttack()
    {
        List<EnemyBehavior> possEnemies = new List<EnemyBehavior>();
        foreach (EnemyBehavior enemy in spawnedEnemies)
        {
            if (enemy.state == EnemyState.Hover || enemy.state == EnemyState.SwitchPosition)
            {
                possEnemies.Add(enemy);
            }
        }
        if (possEnemies.Count != 0)
        {
            // The int overload of Random.Range excludes its upper bound, so every candidate has an
            // equal chance.
            possEnemies[Random.Range(0, possEnemies.Count)].shouldAttack = true;
        }
    }

    void SpawnRandom()
    {

        // Needs at least one child transform to act as a spawn point; any child index can be
        // picked.
        int index = Random.Range(0, transform.childCount);

        SpawnAt(transform.GetChild(index).position);
    }

    void SpawnAt(Vector3 pos)
    {
        GameObject enemy = Instantiate(enemyPrefab);
        EnemyBehavior enemyBehavior = enemy.GetComponent<EnemyBehavior>();
        enemyBehavior.target = target;
        enemyBehavior.zone = zone;
        enemyBehavior.transform.position = pos;
        enemyBehavior.spawnerRef = this;
        EnemyLookAt enemyLookAt = enemy.GetComponent<EnemyLookAt>();
        enemyLookAt.target = target;
        spawnedEnemies.Add(enemyBehavior);
    }

    public void EnemyDied(EnemyBehavior enemyRef)
    {
        enemyCount--;
        killedEnemies++;
        spawnedEnemies.Remove(enemyRef);
        UpdateDifficulty();
    }

    void UpdateDifficulty()
    {
        // At 5 kills, spawnTime drops by 1. At 10 kills, maxEnemies also rises by 1. At 20 kills,
        // swarmAttackDelay also drops by 1. Later multiples of ten, such as 30 and 40, lower
        // swarmAttackDelay and raise maxEnemies but leave spawnTime alone.
        if (killedEnemies == 5)
        {
            spawnTime -= 1;
        }
        else if (killedEnemies == 10)
        {
            spawnTime -= 1;
            maxEnemies += 1;
        }
        else if (killedEnemies == 20)
        {
            spawnTime -= 1;
            maxEnemies += 1;
            swarmAttackDelay -= 1;
        }
        else if (killedEnemies%10 == 0)
        {
            swarmAttackDelay -= 1;
            maxEnemies += 1;
        }        
    }
}
