/*
 * Serializable kill quest: an index and the monster id it targets.
 */
using System;

[Serializable]
public class KillQuestModel
{
    public int index;
    public int monsterId;

    public KillQuestModel(int index, int monsterId)
    {
        this.index = index;
        this.monsterId = monsterId;
    }
}
