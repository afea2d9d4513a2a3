/*
 * One particle on screen. Init records its settings, its tap callback and its spawn time. IsAlive
 * then holds until lifeSpan seconds have passed, or forever when the settings are null, as they
 * are for the start particle. A tap hands the particle itself to the callback.
 */
using UnityEngine;
using UnityEngine.Events;

public class ParticleBase : MonoBehaviour
{
    private ParticleData data;
    private UnityAction<ParticleBase> onTouch;
    private float spawnTime;

    public void Init(ParticleData particleData, UnityAction<ParticleBase> touchCallback)
    {
        data = particleData;
        onTouch = touchCallback;
        spawnTime = Time.time;

        if (data != null)
        {
            transform.localScale = Vector3.one * data.size;
            // This needs a SpriteRenderer already on the object, and ParticleFactory adds one
            // before this component.
            GetComponent<SpriteRenderer>().color = data.color;
        }
    }

    public ParticleData GetData()
    {
        return data;
    }

    public bool IsAlive()
    {
        return data == null || Time.time - spawnTime < data.lifeSpan;
    }

    public virtual void Move()
    {
        // For example, dir (3, 4), speed 2 and a 1/60 s frame give (0.6, 0.8) × 2/60 ≈ (0.02,
        // 0.027) per frame.
        transform.position += (Vector3)(data.dir.normalized * (data.speed * Time.deltaTime));
    }

    // Takes the reflected direction and steps once along it, back into view.
    public void Reflect(Vector3 dir)
    {
        data.dir = dir;
        Move();
    }

    void OnMouseDown()
    {
        onTouch(this);
    }
}
