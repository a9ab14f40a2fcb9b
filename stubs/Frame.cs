// Stand-in for the host hardware-configuration framework, which can't be had here: only the
// types and members that TreeCreator uses, and the plain objects that the host hands in.
namespace torneTec.HostCoreServer.HWSystem.Frame
{
   #region Using Directives

   using System;
   using System.Collections.Generic;
   using System.Linq;

   #endregion

   [AttributeUsage(AttributeTargets.Class)]
   public class TreeCreatorAttribute : Attribute
   {
      public string System { get; set; }
   }

   public interface ITreeCreator
   {
      IStructureItem CreateTreeItem(IHWMemento memento, IConfigurationItemCreator creator);

      IDictionary<ModulePosition, IStructureItem> CreateTreeItems(ITopology topology,
        IConfigurationItemCreator creator);

      IDictionary<ModulePosition, IStructureItem> CreateTreeItems(IHWMemento memento,
        IConfigurationItemCreator creator);
   }

   public class ModulePosition
   {
      public ModulePosition(string moduleType)
      {
         this.ModuleType = moduleType;
      }

      public string ModuleType { get; }
   }

   public interface IHWMemento
   {
      ModulePosition ModulePosition { get; }
   }

   public interface IHardwareObject
   {
      IHWMemento GetMemento();
   }

   public interface ITopology
   {
      IEnumerable<IHardwareObject> GetElements(string moduleType);
   }

   public interface IStructureItem
   {
      ModulePosition ModulePosition { get; }

      IList<IStructureItem> SubItems { get; }
   }

   public interface IConfigurationItemCreator
   {
      void CreateConfigurationElement(IHardwareObject hardwareObject);

      IStructureItem CreateRootItem(IHWMemento memento);

      IStructureItem CreateTreeItem(IHWMemento memento);
   }

   public class Module : IHardwareObject, IHWMemento
   {
      public Module(ModulePosition modulePosition)
      {
         this.ModulePosition = modulePosition;
      }

      public ModulePosition ModulePosition { get; }

      public IHWMemento GetMemento()
      {
         return this;
      }
   }

   public class Topology : List<IHardwareObject>, ITopology
   {
      public IEnumerable<IHardwareObject> GetElements(string moduleType)
      {
         return this.Where(
           obj => moduleType == null || obj.GetMemento().ModulePosition.ModuleType == moduleType);
      }
   }

   public class StructureItem : IStructureItem
   {
      public StructureItem(ModulePosition modulePosition, bool isRoot)
      {
         this.ModulePosition = modulePosition;
         this.IsRoot = isRoot;
      }

      public ModulePosition ModulePosition { get; }

      public bool IsRoot { get; }

      public IList<IStructureItem> SubItems { get; } = new List<IStructureItem>();
   }

   public class ConfigurationItemCreator : IConfigurationItemCreator
   {
      public List<IHardwareObject> Elements { get; } = new List<IHardwareObject>();

      public void CreateConfigurationElement(IHardwareObject hardwareObject)
      {
         this.Elements.Add(hardwareObject);
      }

      public IStructureItem CreateRootItem(IHWMemento memento)
      {
         return new StructureItem(memento.ModulePosition, true);
      }

      public IStructureItem CreateTreeItem(IHWMemento memento)
      {
         return new StructureItem(memento.ModulePosition, false);
      }
   }
}
