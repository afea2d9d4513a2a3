/*
 * Builds one hard wave of eight particles moving in distinct directions taken from twelve, with
 * fixed speed, size, score and lifetime and random colours. Either CreateData overload picks a
 * group type and passes it to ReturnData, which builds the wave.
 */
using UnityEngine;
using System.Collections.Generic;

public class HardBalancer : EasyBalancer {

    /// <summary>
    /// Twelve directions; the four diagonals have length √2 rather than 1.
    /// </summary>
    static Vector2[] directions = {
		Vector2.right, 
		Vector2.left, 
		Vector2.up, 
		Vector2.down,
		new Vector2(1,1),
		new Vector2(-1,-1),
		new Vector2(-1,1),
		new Vector2(1,-1),
		new Vector2(Mathf.Sin(54*Mathf.Deg2Rad),Mathf.Cos(54*Mathf.Deg2Rad)),
		new Vector2(Mathf.Sin(108*Mathf.Deg2Rad),Mathf.Cos(108*Mathf.Deg2Rad)),
		new Vector2(-Mathf.Sin(54 * Mathf.Deg2Rad),-Mathf.Cos(54*Mathf.Deg2Rad)),
		new Vector2(-Mathf.Sin(108 * Mathf.Deg2Rad),-Mathf.Cos(108*Mathf.Deg2Rad))
	};

    static Color[] colors = {
		Color.red,
		Color.blue,
		Color.green,
		Color.yellow,
		Color.magenta
	};
    public override ParticleData[] CreateData(int _type)
    {
        ParticleGroupType type = (ParticleGroupType)_type;
        return ReturnData(type);
    }
    public override ParticleData[] CreateData()
    {
        ParticleGroupType type = (ParticleGroupType)Mathf.FloorToInt(Random.Range(0, (int)ParticleGroupType.COUNT));
        return ReturnData(type);
    }

    ParticleData[] ReturnData(ParticleGroupType type)
    {
        List<ParticleData> data = new List<ParticleData>();
        List<int> directionIndices = new List<int>();

        for (int i = 0; i < directions.Length; ++i)
        {
            directionIndices.Add(i);
        }
        int isFound = 0;
        for (int i = 0; i < 8; ++i)
        {
            ParticleData particle = new ParticleData();
            // Drawing an index from the shrinking directionIndices and then removing it keeps the eight
            // directions distinct, and twelve entries never run out.
            int rand = UnityEngine.Random.Range(0, directionIndices.Count);
            particle.dir = directions[directionIndices[rand]];
            directionIndices.RemoveAt(rand);
            
            particle.speed = 3;
            particle.score = 1;
            particle.size = 2.0f;
            particle.lifeSpan = 6;
            particle.type = ParticleType.Straight;
            particle.color = colors[UnityEngine.Random.Range(0, colors.Length)];
            particle.particleToSpawn = 0;
            // Only the first successful 30% roll marks a particle: a hit at i = 2 marks that
            // particle, and no later particle rolls.
            if (isFound == 0)
            {
                // 30 %
                isFound = UnityEngine.Random.Range(0.0f, 1f) < 0.3f ? 1 : 0;
                particle.particleToSpawn = isFound;
            }
            data.Add(particle);
        }
        // Always marks one random particle, so a wave has one or two spawners; for example,
        // particle 2 from the roll and particle 5 here.
        data[UnityEngine.Random.Range(0, data.Count)].particleToSpawn = 1;
        return data.ToArray();
    }
}
