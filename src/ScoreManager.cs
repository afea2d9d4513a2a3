/// <summary>
/// A running total that AddScore adds to and Reset sets to zero.
/// </summary>
public class ScoreManager
{
    private int score;

    public void AddScore(int value)
    {
        score += value;
    }

    public int GetScore()
    {
        return score;
    }

    public void Reset()
    {
        score = 0;
    }
}
