// Stand-in for Super Tilemap Editor (CreativeSpore.SuperTilemapEditor): a group of tilemaps.
using UnityEngine;

namespace CreativeSpore.SuperTilemapEditor
{
    public class TilemapGroup : MonoBehaviour
    {
    }
}
