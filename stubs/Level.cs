using UnityEngine;

/// <summary>
/// Stand-in for a round of the game on the level prefab: the round's play is not in these files.
/// The player ends a round with "send Level(Clone) Win" or "send Level(Clone) Fail".
/// </summary>
public class Level : MonoBehaviour
{
    public void Win()
    {
        LevelManager.Instance.FinishLevel(true);
        LevelManager.Instance.CreateLevel();
    }

    public void Fail()
    {
        LevelManager.Instance.FailLevel();
    }
}
