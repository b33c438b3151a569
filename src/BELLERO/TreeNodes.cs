/*
 * A named list type for TreeNode<T> items, with T restricted to reference types.
 */
namespace BELLERO
{
    using System.Collections.Generic;


    public class TreeNodes<T> : List<TreeNode<T>> where T : class
    {
    }
}
