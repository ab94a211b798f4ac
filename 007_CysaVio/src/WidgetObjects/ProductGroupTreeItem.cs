/*
 * Tree node wrapping a product group and its child nodes. It displays by Name, counts as equal by
 * product group Id, and sorts by product group name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using MelnoDex;
using CysaVio.Utilities;
using CysaVio.Configuration;


namespace CysaVio.WidgetObjects
{
    public class ProductGroupTreeItem : IComparable<ProductGroupTreeItem>
    {
        public ProductGroup ProductGroup { get; set; }
        public List<ProductGroupTreeItem> Children { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Name is copied once here, so later changes to the group's name do not update it.
        /// </summary>
        public ProductGroupTreeItem(ProductGroup productGroup)
        {
            this.ProductGroup = productGroup;
            this.Name = this.ProductGroup.Name;
            
            Children = new List<ProductGroupTreeItem>(); 
        }

        /// <summary>
        /// Only an object of exactly this type, with both groups non-null, can be equal; a subclass
        /// instance or a missing group gives false.
        /// </summary>
        public override Boolean Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj.GetType().Equals(typeof(ProductGroupTreeItem)))
            {
                ProductGroupTreeItem item = obj as ProductGroupTreeItem;

                if (this.ProductGroup != null && item.ProductGroup != null)
                    return this.ProductGroup.Id == item.ProductGroup.Id;
            }
            return false;
        }

        /// <summary>
        /// Orders by the group's Name using culture-sensitive string comparison, not by the node's
        /// own Name copy.
        /// </summary>
        public int CompareTo(ProductGroupTreeItem other)
        {
            return this.ProductGroup.Name.CompareTo(other.ProductGroup.Name);
        }
    }
}
