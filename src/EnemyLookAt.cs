using UnityEngine;

public class EnemyLookAt : MonoBehaviour
{
    public Transform target;

    // Faces the target every frame.
    void Update()
    {
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
