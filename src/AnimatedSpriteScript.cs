/*
 * Animates a sprite sheet by changing the main texture's offset and scale each frame, choosing one
 * cell of a colCount by rowCount grid from the elapsed time.
 */
using UnityEngine;

public class AnimatedSpriteScript : MonoBehaviour 
{
    public int rowNumber;
    public int colNumber;
    public int colCount = 1;
    public int rowCount = 4;

    public int totalCells = 4;
    public int fps = 10;

    private Vector2 offset;

    private void Update()
    {
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }

    private void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        int index = (int)(Time.time * fps);
        // Example: fps 10 and totalCells 4 at 1.25 s gives index 12, and 12 % 4 is 0, so the cycle
        // repeats every 0.4 s.
        index = index % totalCells;

        Vector2 cellSize = new Vector2(1f / colCount, 1f / rowCount);


        int u = index % colCount;
        int v = index / colCount;

        float offsetX = (u + colNumber) * cellSize.x;
        // Rows count down from the top because texture offsets start at the bottom; with rowCount
        // 4, row 0 sits at offset 0.75.
        float offsetY = 1.0f - cellSize.y - (v + rowNumber) * cellSize.y;

        Vector2 offset = new Vector2(offsetX, offsetY);

        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", cellSize);
    }
}
