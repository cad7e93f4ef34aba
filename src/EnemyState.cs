/*
 * States an enemy moves through; Spawner picks attackers from Hover and SwitchPosition.
 */
using UnityEngine;



public enum EnemyState
{
    Thinking, 
    Patrol,
    MoveTowardsTarget, 
    Hover,
    SwitchPosition,
    ChargeAttack,
    Attack,
    Miss, 
    Hit
}
