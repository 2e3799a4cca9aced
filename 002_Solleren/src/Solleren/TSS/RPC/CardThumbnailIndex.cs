namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Where a character's thumbnail lies: the texture number passed to AssetManager.GetCardThumbnail
    /// and the UV rect (Unity UV space, origin bottom left) of the thumbnail inside that texture.
    /// The sheets hold the thumbnails in a grid of Columns x Rows, in character id order, filled
    /// row by row from the top left.
    /// </summary>
    public class CardThumbnailIndex
    {
        const int Columns = 8;
        const int Rows = 8;

        public CardThumbnailIndex(int characterId)
        {
            CharecterId = characterId;
            Number = characterId / (Columns * Rows);
            var cell = characterId % (Columns * Rows);
            Width = 1f / Columns;
            Height = 1f / Rows;
            U = (cell % Columns) * Width;
            V = 1f - (cell / Columns + 1) * Height;
        }

        public int CharecterId { get; private set; }
        public int Number { get; private set; }
        public float U { get; private set; }
        public float V { get; private set; }
        public float Width { get; private set; }
        public float Height { get; private set; }
    }
}
