using System.Collections;
using UnityEngine;

public partial class csGirl
{
    /// <summary>
    /// Carries out the step PlayerMove decided. She never leaves her centre slot: her model walks
    /// toward the target over a few frames, then the board is rolled under her until the target
    /// block is the one she stands on.
    /// </summary>
    public static IEnumerator RollBlocksDelay()
    {
        _isMoving = true;
        // PlayerMove sets these just before starting this, so they are read before the first
        // yield.
        Vector2 travelDir = rollBlocks_travelDir;
        // The number of blocks to the target, counted the way she travels. A jump across the edge
        // gives a negative slot difference, so on a board of 5 a difference of -2 while going +1
        // means 3 rolls.
        int blockCount = (int)(rollBlocks_slotDiff.x * travelDir.x + rollBlocks_slotDiff.y * travelDir.y);
        blockCount = (blockCount % csBlockManager.levelSize + csBlockManager.levelSize) % csBlockManager.levelSize;

        // Columns grow along +x and rows grow downwards, along -y.
        Vector3 startPos = go.transform.localPosition;
        Vector3 walk = new Vector3(travelDir.x, -travelDir.y, 0f) * (csBlockManager.blockSize * blockCount);
        int frames = 4;
        for (int f = 1; f <= frames; f++)
        {
            go.transform.localPosition = startPos + walk * ((float)f / frames);
            yield return 0;
        }

        for (int i = 0; i < blockCount; i++)
        {
            csBlockInteractions.RollBlocks(travelDir);
        }
        MoveGirlToCoord();

        // The step is over before the new block reacts, so a slide or force arrow started from
        // ArrivedInNewBlock is not refused.
        _isMoving = false;
        ArrivedInNewBlock();

        // Still sliding and no new step started by the block: carry on the way she was going.
        if (isSliding)
        {
            yield return 0;
            PlayerMove(_iLastDir, true);
        }
    }
}
