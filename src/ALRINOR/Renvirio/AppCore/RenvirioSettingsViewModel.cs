/*
 * Builds the grouped list of settings rows from navigation bundle data. InitFromBundle reads a
 * ';'-separated list of category names from the 'Categories' key. For each name, it then reads the
 * bundle entry under that same key, which lists the row types. Each type is created through its
 * parameterless constructor and added to a SettingsGroupViewModel named after the category.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using log4net;

namespace ALRINOR.Renvirio.AppCore
{
    public class RenvirioSettingsViewModel : BaseViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RenvirioSettingsViewModel));

        public string Title { get; set; }
      
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            try
            {
                // With no bundle or no 'Categories' key, Categories keeps its previous value,
                // which is null unless it was set elsewhere.
                if (parameters == null)
                    return;
                if (!parameters.Data.ContainsKey("Categories"))
                    return;

                Categories = new List<SettingsGroupViewModel>();

                // Raw      :   Category1;Category2[...]
                // Example  :   Streaming;OtherSettings
                // Replace  :   (Category1,Category2[...]));
                foreach (string strCategory in parameters.Data["Categories"].Split(';').ToList())
                {
                    // Raw      :   ViewModels.Category1_ViewModel1,Assem.Part1;ViewModels.Category1_ViewModel2,Assem.Part1;[...]
                    // Example  :   ALRINOR.Renvirio.AppCore.LimitsSettingsItemViewModel;ALRINOR.Renvirio.AppCore.PushBroadcastSettingsItemViewModel
                    // Replace  :   Category1 = Type {  ViewModels.Category1_ViewModel1,Assem.Part1; 
                    //                                  ViewModels.Category1_ViewModel1,Assem.Part1; [...] }  ||  Category2 = [...]
                    var itemNames = from name in parameters.Data[strCategory].Split(';').ToList()
                                    select name.Split(':');
                    // Only the part before the first ':' of each entry is used as the type name,
                    // so 'ALRINOR.Renvirio.AppCore.LimitsSettingsItemViewModel:x' resolves that
                    // type. Type.GetType needs an assembly-qualified name for types outside this
                    // assembly and mscorlib. Otherwise it returns null and the entry is skipped.
                    var types = from typeName in itemNames.ToList()
                                select Type.GetType(typeName.First());

                    List<SettingsItemViewModel> items = new List<SettingsItemViewModel>();
                    foreach (Type type in types)
                    {
                        if (type == null)
                            continue;
                        // A type without a parameterless constructor, or a category name with no
                        // bundle key of its own, throws. The catch below then stops all remaining
                        // categories and keeps the groups already added. A type that is not a
                        // SettingsItemViewModel is added as null by the as-cast.
                        object item = Activator.CreateInstance(type);

                        items.Add(item as SettingsItemViewModel);
                    }

                        Categories.Add(new SettingsGroupViewModel()
                        {
                            Name = strCategory,
                            Items = items
                        });
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Only the entry count decides the result: fewer than two names gives false, otherwise
        /// true.
        /// </summary>
        bool InitSpecial(SettingsItemViewModel item, string[] names)
        {
            if (names.Count() < 2)
                return false;

            string param = names.Skip(1).FirstOrDefault();
            var settingsItemViewModel = item.GetType().GetTypeInfo();

           
            return true;
        }

        public List<SettingsGroupViewModel> Categories
        {
            get;
            set;
        }
    }
}
