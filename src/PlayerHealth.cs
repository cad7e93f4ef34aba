using UnityEngine;

/// <summary>
/// Tracks hit points and turns the hurt plane red at 0.6 alpha on each hit that counts, reloading
/// scene 0 when hp falls to zero or below.
/// </summary>
public class PlayerHealth : MonoBehaviour
{

    public int hp = 3;

    public MeshRenderer hurtPlane;

    public float invulnTime = 0.5f;
    /// <summary>
    /// Starts above invulnTime so the first hit counts. Each hit that counts resets it, and further
    /// hits are ignored for the next 0.5 s.
    /// </summary>
    public float invulnTimer = 10f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Hurt(1);
        }
        invulnTimer += Time.deltaTime;
    }

    public void Hurt(int dmg)
    {
        if (invulnTimer > invulnTime)
        {
            invulnTimer = 0;
            hp -= dmg;
            Color c = hurtPlane.material.color;
            c.a = 0.6f;
            c.r = 1f;
            c.g = 0;
            c.b = 0;
            hurtPlane.material.color = c;
            if (hp <= 0)
            {
                Application.LoadLevel(0);
            }
        }
    }
}
