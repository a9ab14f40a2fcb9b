namespace torneTec.HostCoreServer.HWSystem.RapidPro
{
   #region Using Directives

   using System.Collections.Generic;

   using torneTec.HostCoreServer.HWSystem.Frame;

   #endregion

   /// <summary>
   /// This class used for creating RapidPro Structure Tree Items.
   /// </summary>
   [TreeCreator(System = "PSSC")]
   public class TreeCreator : ITreeCreator
   {
      #region Methods

      /// <summary>
      /// Creates a single tree item from a memento.
      /// </summary>
      /// <param name="memento">The module memento.</param>
      /// <param name="creator">The configuration item creator.</param>
      /// <returns>The new tree item.</returns>
      public IStructureItem CreateTreeItem(IHWMemento memento, IConfigurationItemCreator creator)
      {
         // Shares the root-or-child choice with CreateTreeItems, so a single item and a bulk build
         // treat the same memento alike.
         return CreateInternalTreeItem(creator, memento);
      }

      /// <summary>
      /// Gets a Dictionary of RapidPro module memento and tree items with the module position as
      /// key value. The module memento are stored within the Topology object passed as a
      /// reference parameter.
      /// </summary>
      /// <value> The RapidPro module memento or tree items dictionary.</value>
      public IDictionary<ModulePosition, IStructureItem> CreateTreeItems(ITopology topology,
        IConfigurationItemCreator creator)
      {
         Dictionary<ModulePosition, IStructureItem> res =
           new Dictionary<ModulePosition,
             IStructureItem>();

         // A null topology returns an empty dictionary rather than throwing.
         if (topology != null)
         {
            foreach (IHardwareObject obj in topology.GetElements(null))
            {
               // Each module is registered with the configuration service before its memento is
               // read and its tree item is created.
               creator.CreateConfigurationElement(obj);

               IHWMemento memento = obj.GetMemento();

               IStructureItem treeItem;
               treeItem = CreateInternalTreeItem(creator, memento);

               // Dictionary.Add throws ArgumentException if two modules report the same position,
               // which aborts the whole build and discards the items made so far.
               res.Add(treeItem.ModulePosition, treeItem);
            }
         }

         return res;
      }

      /// <summary>
      /// Gets a Dictionary of RapidPro module memento and tree items with the module position as
      /// key value.
      /// </summary>
      /// <value> The RapidPro module memento or tree items dictionary.</value>
      public IDictionary<ModulePosition, IStructureItem> CreateTreeItems(IHWMemento memento,
        IConfigurationItemCreator creator)
      {
         Dictionary<ModulePosition, IStructureItem> res
           = new Dictionary<ModulePosition, IStructureItem>();

         // This overload always calls CreateTreeItem and never CreateRootItem, so a "System"
         // memento passed here gets an ordinary tree item. The result always holds exactly one
         // entry.
         IStructureItem treeItem = creator.CreateTreeItem(memento);
         res.Add(treeItem.ModulePosition, treeItem);

         return res;
      }

      /// <summary>
      /// Gets the complete sub tree from an item.
      /// </summary>
      /// <param name="item">The current item.</param>
      /// <param name="searchItem">The current search item.</param>
      /// <param name="result">The result item.</param>
      /// <value> Returns if the searched item has been found (true) or not (false).</value>
      private bool GetCompleteSubTree(IStructureItem searchItem, IStructureItem item,
        List<IStructureItem> result)
      {
         bool res = false;

         // Items are compared by reference, not by value equality.
         if (searchItem == item)
         {
            res = true;
         }

         if (item.SubItems != null)
         {
            foreach (IStructureItem subItem in item.SubItems)
            {
               res |= this.GetCompleteSubTree(searchItem, subItem, result);
            }
         }

         if (res)
         {
            result.Add(item);
         }

         return res;
      }

      /// <summary>
      /// Creates a root item or a tree item from a memento.
      /// </summary>
      /// <value> The new tree item.</value>
      private static IStructureItem CreateInternalTreeItem(IConfigurationItemCreator creator,
        IHWMemento memento)
      {
         IStructureItem chosenItem;

         switch (memento.ModulePosition.ModuleType)
         {
            // The match is exact and case-sensitive. Only a module type of exactly "System"
            // becomes the root item. Any other type, including null, becomes an ordinary child
            // item.
            case "System":
               chosenItem = creator.CreateRootItem(memento);
               break;

            default:
               chosenItem = creator.CreateTreeItem(memento);
               break;
         }

         return chosenItem;
      }

      #endregion
   }
}
