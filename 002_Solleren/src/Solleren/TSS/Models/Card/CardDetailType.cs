/*
 * Names the context a card formation is shown in: deck editing, duel, war, sortie, war sortie,
 * support, war card choice or strife.
 */
namespace Solleren.TSS.Models.Card
{
    public enum CardDetailType
    {
        /// <summary>デッキを確認、編集する場合</summary>
        Deck,
        
        /// <summary>デュエルで編成を確認する場合</summary>
        Duel,
        
        /// <summary>戦争で編成を確認する場合</summary>
        War,
        
        /// <summary>出撃で編成を確認する場合</summary>
        Sortie,
        
        /// <summary>戦争出撃で編成を確認する場合</summary>
        WarSortie,

        /// <summary>焚書応援を確認する場合</summary>
        TakeOver,

        /// <summary>戦争時の兵科カードを選択して編成を確認する場合</summary>
        WarCardSelector,

        /// <summary>闘争で確認する場合</summary>
        Strife,

        /// <summary>
        /// None is declared last, so its value is 8, the highest of the nine members.
        /// </summary>
        None
    }
}
