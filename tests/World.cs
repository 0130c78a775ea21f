using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, with the game's static state as a fresh start leaves it.</summary>
public abstract class World
{
    protected World()
    {
        Player.Reset();
        TextManager.SCENENUMEBR = 1;
        SpaScene.cucumbercount = SpaScene.pimplecount = SpaScene.eyebroremoved = 0;
        dragscriptgenaric.facemaskcreambrush = dragscriptgenaric.flagpinkmask = false;
        eyeBallController.isdragging = false;
    }
}
