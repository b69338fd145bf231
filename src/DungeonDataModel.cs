/*
 * Serializable dungeon state: the dungeon's id and a partner character.
 */
using System;

[Serializable]
public class DungeonDataModel
{
    public int dungeonId;
    public CharacterModel partner;
}
