/*
 * Declares the alignment values used in the SelleLix namespace.
 */
using UnityEngine;


using SelleLix;

namespace SelleLix
{
    public enum Alignment { None, LeftTop, RightTop, LeftBot, RightBot,MiddleTop,MiddleBot };
}
