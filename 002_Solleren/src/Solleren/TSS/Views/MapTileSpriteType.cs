/*
 * Lists map tile sprite kinds with implicit values from zero: base, block and barren terrain,
 * plain and crystal tiles, three levels each of gold, mana, composite, fort and castle, NPC
 * structures, cathedral and temple.
 */
namespace Solleren.TSS.Views
{
    public enum MapTileSpriteType
    {
        Base,
        Block,
        Barren,
        Plain1,
        Plain2,
        Crystal,
        Gold1,
        Gold2,
        Gold3,
        Mana1,
        Mana2,
        Mana3,
        Composite1,
        Composite2,
        Composite3,
        Fort1,
        Fort2,
        Fort3,
        Castle1,
        Castle2,
        Castle3,
        NpcFort,
        NpcCastle,
        NpcExtra,
        Cathedral,
        Temple
    }
}
