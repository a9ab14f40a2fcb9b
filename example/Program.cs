// Does the host framework's part: finds the tree creator of system "PSSC", creates it, hands it a
// topology of one module per argument and prints the items that it makes.
namespace torneTec.HostCoreServer.HWSystem.RapidPro.Example
{
   #region Using Directives

   using System;
   using System.Collections.Generic;
   using System.Linq;

   using torneTec.HostCoreServer.HWSystem.Frame;

   #endregion

   public static class Program
   {
      public static void Main(string[] args)
      {
         Type type = typeof(TreeCreator).Assembly.GetTypes().Single(
           t => (Attribute.GetCustomAttribute(t, typeof(TreeCreatorAttribute)) as
             TreeCreatorAttribute)?.System == "PSSC");
         ITreeCreator treeCreator = (ITreeCreator)Activator.CreateInstance(type);

         Topology topology = new Topology();
         topology.AddRange(args.Select(arg => new Module(new ModulePosition(arg))));
         ConfigurationItemCreator creator = new ConfigurationItemCreator();

         foreach (KeyValuePair<ModulePosition, IStructureItem> entry in
           treeCreator.CreateTreeItems(topology, creator))
         {
            string kind = ((StructureItem)entry.Value).IsRoot ? "root" : "item";
            Console.WriteLine(entry.Key.ModuleType + ": " + kind);
         }

         Console.WriteLine(creator.Elements.Count + " modules registered");
      }
   }
}
