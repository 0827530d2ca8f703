/*
 * Gives the body a random spin when it starts, and on its first collision spawns a particle effect
 * at its position and destroys itself.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    public GameObject explosionParticlesPrefab;

    void Start()
    {
        // Each torque axis is drawn separately from 10 to 100, so the strength and direction of
        // the spin differ for every bomb; this needs a Rigidbody.
        float x = Random.Range(10f, 100f);
        float y = Random.Range(10f, 100f);
        float z = Random.Range(10f, 100f);
        var rgd = GetComponent<Rigidbody>();
        rgd.AddTorque(x, y, z);
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (explosionParticlesPrefab)
        {
            GameObject explosionParticles = Instantiate(explosionParticlesPrefab, transform.position, explosionParticlesPrefab.transform.rotation);
            // The effect is destroyed after its particle system's start lifetime multiplier, in
            // seconds.
            Destroy(explosionParticles, explosionParticles.GetComponent<ParticleSystem>().main.startLifetimeMultiplier);
        }
        Destroy(gameObject);
    }

}
