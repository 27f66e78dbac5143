public class Node1
{
    public int Value { get; set; }

    public int Price { get; set; }

    public Node1 Left, Right;

    /// <summary>
    /// Set price for this item
    /// </summary>
    /// <param name="index"></param>
    public void SetPrice(int index)
    {
        int i = this.Value - index;

        if (i < 0)
            i = i * -1;

        this.Price = i;
    }
}
