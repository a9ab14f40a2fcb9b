/*
 * Exercises TreeCreator with Module objects, each serving as its own memento, and a
 * ConfigurationItemCreator that records every element registered with it. Results are read by
 * casting items to StructureItem and checking IsRoot. xUnit builds a new class instance for each
 * fact, so both fields start fresh in every test.
 */
namespace torneTec.HostCoreServer.HWSystem.RapidPro.Tests
{
   #region Using Directives

   using System;

   using torneTec.HostCoreServer.HWSystem.Frame;

   using Xunit;

   #endregion

   public class TreeCreatorTests
   {
      private readonly TreeCreator treeCreator = new TreeCreator();

      private readonly ConfigurationItemCreator creator = new ConfigurationItemCreator();

      [Fact]
      public void TopologyGivesRootForSystemAndItemsForOthers()
      {
         Module system = new Module(new ModulePosition("System"));
         Module input = new Module(new ModulePosition("DI16"));
         Topology topology = new Topology { system, input };

         var items = this.treeCreator.CreateTreeItems(topology, this.creator);

         // Expects each module to be registered once, in topology order.
         Assert.Equal(new IHardwareObject[] { system, input }, this.creator.Elements);
         Assert.Equal(2, items.Count);
         // ModulePosition has no Equals override, so this lookup works only with the very instance
         // the module holds.
         Assert.True(((StructureItem)items[system.ModulePosition]).IsRoot);
         Assert.False(((StructureItem)items[input.ModulePosition]).IsRoot);
      }

      [Fact]
      public void NullTopologyGivesEmptyDictionary()
      {
         // The cast picks the ITopology overload, since a bare null would be ambiguous with the
         // IHWMemento one.
         Assert.Empty(this.treeCreator.CreateTreeItems((ITopology)null, this.creator));
         Assert.Empty(this.creator.Elements);
      }

      [Fact]
      public void SharedPositionThrows()
      {
         ModulePosition position = new ModulePosition("DI16");
         // Both modules hold one ModulePosition instance, so they map to the same dictionary key.
         Topology topology = new Topology { new Module(position), new Module(position) };

         Assert.Throws<ArgumentException>(
           () => this.treeCreator.CreateTreeItems(topology, this.creator));
      }

      [Fact]
      public void TreeItemIsRootOnlyForExactSystem()
      {
         Module system = new Module(new ModulePosition("System"));
         // Differs from the root type only in case, so a pass shows the comparison is
         // case-sensitive.
         Module lower = new Module(new ModulePosition("system"));

         Assert.True(((StructureItem)this.treeCreator.CreateTreeItem(system, this.creator)).IsRoot);
         Assert.False(((StructureItem)this.treeCreator.CreateTreeItem(lower, this.creator)).IsRoot);
      }

      [Fact]
      public void MementoGivesOneEntryKeyedByItsPosition()
      {
         Module output = new Module(new ModulePosition("AO4"));

         var items = this.treeCreator.CreateTreeItems(output, this.creator);

         // Assert.Single returns the only entry, and Assert.Same requires its key to be that exact
         // position object.
         Assert.Same(output.ModulePosition, Assert.Single(items).Key);
      }
   }
}
