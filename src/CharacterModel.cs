/*
 * A serializable record of one character, kept only as its id.
 */
using System;

[Serializable]
public class CharacterModel
{
    public int id;

    public CharacterModel(int charaId)
    {
        id = charaId;
    }
}
