/*
 * Interface that initialises a quest from a bag on the track.
 */
using UnityEngine;
using GamesWithBags;

public interface IQuestMaker1
{
    void QuestInit(BagOnTrack bagItem);
}
