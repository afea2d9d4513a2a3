/*
 * Builds ParticleData groups for the medium difficulty, chosen by the caller's index or at random,
 * with four or five straight particles per group. After filling a group, ReturnData flags up to
 * two random members with particleToSpawn 1 and gives each member a color by its position in the
 * list. Only the group-array overloads are overridden, so the single-particle CreateData falls
 * through to ParticleBalancer and returns null. Unmatched indices, including COUNT, give an empty
 * array.
 */
using System.Collections.Generic;
using UnityEngine;

public class MediumBalancer : ParticleBalancer
{
    public override ParticleData[] CreateData(int _type)
    {
        // There is no range check, so an out-of-range value lands in the default case and returns
        // an empty array.
        var type = (ParticleGroupMediumType) _type;
        
        return ReturnData(type);
    }

    public override ParticleData[] CreateData()
    {
        // Integer Random.Range excludes its upper bound, so COUNT is never drawn and every result
        // names a real group.
        var type = (ParticleGroupMediumType)Mathf.FloorToInt(Random.Range(0, (int)ParticleGroupMediumType.COUNT));
        return ReturnData(type);
    }
    
    ParticleData[] ReturnData(ParticleGroupMediumType type)
    {
        // The order matters because both the random flagging and the coloring below work by list
        // index.
        List<ParticleData> data = new List<ParticleData>();

        // Five colors, one per list slot. The largest group has five members, so colorArray[i]
        // stays in range for every group, and list position rather than creation order decides
        // each color.
        Color[] colorArray = {
            Color.green,
            Color.blue,
            Color.red,
            Color.yellow,
            Color.magenta
};
        
        switch (type)
        {
            case ParticleGroupMediumType.GroupMedium1:

                // Five particles spreading left, right, up and along the two upper diagonals, all
                // at speed 2.
                ParticleData particle1 = new ParticleData();
                particle1.dir = Vector2.left;
                particle1.speed = 2f;
                particle1.score = 1;
                particle1.size = 2f;
                // A 4-second lifeSpan, shorter than the 6 seconds used by the easy groups.
                particle1.lifeSpan = 4f;
                particle1.type = ParticleType.Straight;

                ParticleData particle2 = new ParticleData();
                particle2.dir = Vector2.right;
                particle2.speed = 2f;
                particle2.score = 1;
                particle2.size = 2f;
                particle2.lifeSpan = 4f;
                particle2.type = ParticleType.Straight;

                ParticleData particle3 = new ParticleData();
                particle3.dir = Vector2.up;
                particle3.speed = 2f;
                particle3.score = 1;
                particle3.size = 2f;
                particle3.lifeSpan = 4f;
                particle3.type = ParticleType.Straight;

                ParticleData particle4 = new ParticleData();
                particle4.dir = new Vector2(1.0f, 1.0f);
                particle4.speed = 2f;
                particle4.score = 1;
                particle4.size = 2f;
                particle4.lifeSpan = 4f;
                particle4.type = ParticleType.Straight;

                ParticleData particle5 = new ParticleData();
                particle5.dir = new Vector2(-1.0f, 1.0f);
                particle5.speed = 2f;
                particle5.score = 1;
                particle5.size = 2f;
                particle5.lifeSpan = 4f;
                particle5.type = ParticleType.Straight;

                // Insertion order sets the colors: particle5 gets green, particle4 blue, particle3
                // red, particle1 yellow and particle2 magenta.
                data.Add(particle5);
                data.Add(particle4);
                data.Add(particle3);
                data.Add(particle1);
                data.Add(particle2);
                
                // Two independent draws over indices 0 to Count-1. When both draws hit the same
                // index, which happens one time in five for five members, only one particle is
                // flagged, so a group carries one or two spawners. Members that are not drawn keep
                // the particleToSpawn that ParticleData starts with.
                for (int i = 0; i < 2; i++)
                {
                    var randomTarget = Random.Range(0, data.Count);
                    data[randomTarget].particleToSpawn = 1;
                }
                    
                for (int i = 0; i < data.Count; i++)
                {
                    // Index i runs to Count-1, at most 4, which matches the last colorArray slot.
                    data[i].color = colorArray[i];
                }
                
                break;
            case ParticleGroupMediumType.GroupMedium2:

                // Two pairs that share a direction at speeds 1 and 3, so each pair separates along
                // its line as it travels.
                ParticleData particle21 = new ParticleData();
                particle21.dir = Vector2.up;
                particle21.speed = 1f;
                particle21.score = 1;
                particle21.size = 2f;
                particle21.lifeSpan = 4f;
                particle21.type = ParticleType.Straight;

                ParticleData particle22 = new ParticleData();
                particle22.dir = Vector2.up;
                particle22.speed = 3f;
                particle22.score = 1;
                particle22.size = 2f;
                particle22.lifeSpan = 4f;
                particle22.type = ParticleType.Straight;

                ParticleData particle23 = new ParticleData();
                particle23.dir = Vector2.right;
                particle23.speed = 1f;
                particle23.score = 1;
                particle23.size = 2f;
                particle23.lifeSpan = 4f;
                particle23.type = ParticleType.Straight;

                ParticleData particle24 = new ParticleData();
                particle24.dir = Vector2.right;
                particle24.speed = 3f;
                particle24.score = 1;
                particle24.size = 2f;
                particle24.lifeSpan = 4f;
                particle24.type = ParticleType.Straight;

                // These four members take green, blue, red and yellow; magenta is left unused.
                data.Add(particle21);
                data.Add(particle22);
                data.Add(particle23);
                data.Add(particle24);
                
                for (int i = 0; i < 2; i++)
                {
                    // Same two-draw flagging as GroupMedium1; with four members both draws hit the
                    // same index one time in four.
                    var randomTarget = Random.Range(0, data.Count);
                    data[randomTarget].particleToSpawn = 1;
                }
                    
                for (int i = 0; i < data.Count; i++)
                {
                    data[i].color = colorArray[i];
                }

                break;
            case ParticleGroupMediumType.GroupMedium3:

                // Mirrors GroupMedium2, with down and left in place of up and right.
                ParticleData particle31 = new ParticleData();
                particle31.dir = Vector2.down;
                particle31.speed = 1f;
                particle31.score = 1;
                particle31.size = 2f;
                particle31.lifeSpan = 4f;
                particle31.type = ParticleType.Straight;

                ParticleData particle32 = new ParticleData();
                particle32.dir = Vector2.down;
                particle32.speed = 3f;
                particle32.score = 1;
                particle32.size = 2f;
                particle32.lifeSpan = 4f;
                particle32.type = ParticleType.Straight;

                ParticleData particle33 = new ParticleData();
                particle33.dir = Vector2.left;
                particle33.speed = 1f;
                particle33.score = 1;
                particle33.size = 2f;
                particle33.lifeSpan = 4f;
                particle33.type = ParticleType.Straight;

                ParticleData particle34 = new ParticleData();
                particle34.dir = Vector2.left;
                particle34.speed = 3f;
                particle34.score = 1;
                particle34.size = 2f;
                particle34.lifeSpan = 4f;
                particle34.type = ParticleType.Straight;

                // Colored in order: slow down green, fast down blue, slow left red, fast left
                // yellow.
                data.Add(particle31);
                data.Add(particle32);
                data.Add(particle33);
                data.Add(particle34);
                
                for (int i = 0; i < 2; i++)
                {
                    var randomTarget = Random.Range(0, data.Count);
                    data[randomTarget].particleToSpawn = 1;
                }
                    
                for (int i = 0; i < data.Count; i++)
                {
                    data[i].color = colorArray[i];
                }

                break;
            case ParticleGroupMediumType.GroupMedium4:
                
                // Four speed-3 diagonals plus particle45, which has zero direction and zero speed.
                // The two upper diagonals live 4 seconds; the lower two and particle45 live 6.
                ParticleData particle41 = new ParticleData();
                particle41.dir = new Vector2(1.0f, 1.0f);
                particle41.speed = 3f;
                particle41.score = 1;
                particle41.size = 2f;
                particle41.lifeSpan = 4f;
                particle41.type = ParticleType.Straight;

                ParticleData particle42 = new ParticleData();
                particle42.dir = new Vector2(-1.0f, 1.0f);
                particle42.speed = 3f;
                particle42.score = 1;
                particle42.size = 2f;
                particle42.lifeSpan = 4f;
                particle42.type = ParticleType.Straight;

                ParticleData particle43 = new ParticleData();
                particle43.dir = new Vector2(-1.0f, -1.0f);
                particle43.speed = 3f;
                particle43.score = 1;
                particle43.size = 2f;
                particle43.lifeSpan = 6f;
                particle43.type = ParticleType.Straight;

                ParticleData particle44 = new ParticleData();
                particle44.dir = new Vector2(1.0f, -1.0f);
                particle44.speed = 3f;
                particle44.score = 1;
                particle44.size = 2f;
                particle44.lifeSpan = 6f;
                particle44.type = ParticleType.Straight;

                ParticleData particle45 = new ParticleData();
                particle45.dir = Vector2.zero;
                particle45.speed = 0f;
                particle45.score = 1;
                particle45.size = 2f;
                particle45.lifeSpan = 6f;
                particle45.type = ParticleType.Straight;

                // particle45 sits at index 2 and so is colored red, while particle42 is green and
                // particle41 blue.
                data.Add(particle42);
                data.Add(particle41);
                data.Add(particle45);
                data.Add(particle43);
                data.Add(particle44);
                
                for (int i = 0; i < 2; i++)
                {
                    var randomTarget = Random.Range(0, data.Count);
                    data[randomTarget].particleToSpawn = 1;
                }
                    
                for (int i = 0; i < data.Count; i++)
                {
                    data[i].color = colorArray[i];
                }
                
                break;
            // Leaves data empty for COUNT or any other unmatched value.
            default:
                break;
        }
        
        return data.ToArray();
    }  
}
