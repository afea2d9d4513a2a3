/*
 * One particle's settings; a class, so ParticleBase.Reflect changes it in place.
 */
using UnityEngine;

public class ParticleData
{
    public Vector2 dir;
    public float speed;
    public int score;
    public float size;
    public float lifeSpan;
    public ParticleType type;
    public int particleToSpawn;
    public Color color;
}
