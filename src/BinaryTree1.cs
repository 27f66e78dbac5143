/// <summary>
/// A binary search tree of ints whose root is set in the constructor. AddNode inserts by reference,
/// and GetDirection compares the Price of the root's two children and names the cheaper side.
/// </summary>
public class BinaryTree1
{
    // Const for direction
    public const int left = 1;
    public const int right = 2;
    public const int equals = 0;

    // Root node
    public Node1 tree;

    public BinaryTree1(int value)
    {
        tree = new Node1();
        tree.Value = value;
    }

    public void AddNode(ref Node1 node ,int value)
    {
        if (node == null)
        {
            node = new Node1();
            node.Value = value;
            // SetPrice with the node's own value gives Price |value − value| = 0.
            node.SetPrice(value);
            
            return;
        }
        
        // Smaller values go left; equal or larger ones go right. Example: with root 5, adding 3
        // then 7 puts 3 left and 7 right.
        if (node.Value > value)
            AddNode(ref node.Left, value);
        else
            AddNode(ref node.Right, value);
    }

    /// <summary>
    /// Direction
    /// </summary>
    /// <returns>Returns int: left = 1, right = 2, equal = 0, null = -1;</returns>
    
    public int GetDirection()
    {
        if (tree.Left != null && tree.Right != null)
        {
            if (tree.Left.Price == tree.Right.Price)
                return equals;
            else if (tree.Left.Price > tree.Right.Price)
                return right;
            else if (tree.Left.Price < tree.Right.Price)
                return left;
        }
        else
        {
            if (tree.Left != null && tree.Right == null)
                return left;
            else if (tree.Left == null && tree.Right != null)
                return right;
        }
        // Reached only when the root has no children.
        return -1;

    }
    /// <summary>
    /// Clear tree
    /// </summary>
    public void ClearTree()
        {
        tree = null;
        System.GC.Collect();
        }
}
