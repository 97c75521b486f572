// Stand-in for Super Tilemap Editor (CreativeSpore.SuperTilemapEditor): a tilemap's size, set by the scene; no tiles are drawn.
using UnityEngine;

namespace CreativeSpore.SuperTilemapEditor
{
    public class Tilemap : MonoBehaviour
    {
        public int GridWidth;
        public int GridHeight;
        public Vector2 CellSize;
    }
}
