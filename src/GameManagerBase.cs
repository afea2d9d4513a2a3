/*
 * Empty virtual Reset, StartGame and Finish hooks for derived behaviours to override.
 */
using UnityEngine;

public class GameManagerBase<T> : MonoBehaviour
{
    public virtual void Reset()
    {
    }

    public virtual void StartGame()
    {
    }

    public virtual void Finish()
    {
    }
}
