using UnityEngine;

/// <summary>
/// Flies from its spawn point to a random point in the zone and hovers there, then switches to
/// another point. Told to attack by the Spawner, it charges, then flies at where the target was
/// when the charge began: the target still there is hit, else it misses.
/// </summary>
public class EnemyBehavior : MonoBehaviour
{
    public Transform target;
    public Collider zone;
    public Spawner spawnerRef;
    public bool shouldAttack;
    public EnemyState state = EnemyState.MoveTowardsTarget;

    public float speed = 3f;
    public float attackSpeed = 8f;
    public float hoverTime = 2f;
    public float chargeTime = 1f;
    // How near the attack point the target must still be for a hit.
    public float hitDistance = 1f;

    private Vector3 _targetPos;
    private float _stateTimer;
    private bool _dead;

    void Start()
    {
        _targetPos = RandomPointInZone();
    }

    void Update()
    {
        _stateTimer += Time.deltaTime;
        switch (state)
        {
            case EnemyState.MoveTowardsTarget:
            case EnemyState.SwitchPosition:
                if (shouldAttack && state == EnemyState.SwitchPosition)
                {
                    StartCharge();
                }
                else if (MoveTo(_targetPos, speed))
                {
                    SetState(EnemyState.Hover);
                }
                break;
            case EnemyState.Hover:
                if (shouldAttack)
                {
                    StartCharge();
                }
                else if (_stateTimer > hoverTime)
                {
                    _targetPos = RandomPointInZone();
                    SetState(EnemyState.SwitchPosition);
                }
                break;
            case EnemyState.ChargeAttack:
                if (_stateTimer > chargeTime)
                {
                    SetState(EnemyState.Attack);
                }
                break;
            case EnemyState.Attack:
                if (MoveTo(_targetPos, attackSpeed))
                {
                    if (Vector3.Distance(target.position, _targetPos) < hitDistance)
                    {
                        target.GetComponentInParent<PlayerHealth>().Hurt(1);
                        SetState(EnemyState.Hit);
                    }
                    else
                    {
                        SetState(EnemyState.Miss);
                    }
                }
                break;
            case EnemyState.Hit:
            case EnemyState.Miss:
                shouldAttack = false;
                _targetPos = RandomPointInZone();
                SetState(EnemyState.SwitchPosition);
                break;
        }
    }

    void StartCharge()
    {
        _targetPos = target.position;
        SetState(EnemyState.ChargeAttack);
    }

    // Returns true once the point is reached.
    bool MoveTo(Vector3 point, float moveSpeed)
    {
        transform.position = Vector3.MoveTowards(transform.position, point, moveSpeed * Time.deltaTime);
        return transform.position == point;
    }

    void SetState(EnemyState newState)
    {
        state = newState;
        _stateTimer = 0f;
    }

    Vector3 RandomPointInZone()
    {
        Bounds b = zone.bounds;
        return new Vector3(Random.Range(b.min.x, b.max.x), Random.Range(b.min.y, b.max.y), Random.Range(b.min.z, b.max.z));
    }

    // A thrown box kills the enemy.
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "box" && !_dead)
        {
            _dead = true;
            spawnerRef.EnemyDied(this);
            Destroy(gameObject);
        }
    }
}
