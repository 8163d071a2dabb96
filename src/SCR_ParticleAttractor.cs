using UnityEngine;

/// <summary>
/// On the player. While AffectedParticles is set (SCR_EnergyGiverPilone sets it when its energy is
/// taken), that system's particles are drawn toward the player each frame.
/// </summary>
public class SCR_ParticleAttractor : MonoBehaviour
{
    public ParticleSystem AffectedParticles;
    public float speed = 10f;

    ParticleSystem.Particle[] particles = new ParticleSystem.Particle[100];

    private void Update()
    {
        if (AffectedParticles != null)
        {
            int count = AffectedParticles.GetParticles(particles);
            for (int i = 0; i < count; i++)
            {
                // Each frame a particle covers speed × deltaTime of what is left of its way.
                particles[i].position = Vector3.Lerp(particles[i].position, transform.position, speed * Time.deltaTime);
            }
            AffectedParticles.SetParticles(particles, count);
        }
    }
}
