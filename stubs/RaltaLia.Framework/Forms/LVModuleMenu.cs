// Stand-in for the maker's framework (RaltaLia.Windows.Forms): module menu with item ids, and the id and
// translation-ID extender providers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
    public class LVModuleMenuEventArgs : EventArgs
    {
        public LVModuleMenuEventArgs(string id, MenuItem item)
        {
            Id = id;
            Item = item;
        }

        public string Id { get; }
        public MenuItem Item { get; }
    }

    /// <summary>Main menu whose item clicks reach the owning LVModuleForm's OnMenuItemClick with the item's id.</summary>
    public class LVModuleMenu : MainMenu
    {
        public LVIdPropertyProvider IdProvider { get; set; }

        /// <summary>Raised when a menu with sub-items opens.</summary>
        public event EventHandler ItemPopup;

        /// <summary>Hooks the items present now: leaves raise the click, parents the popup.</summary>
        public void EnableItemEvents() => Hook(MenuItems);

        void Hook(Menu.MenuItemCollection items)
        {
            foreach (MenuItem item in items)
            {
                if (item.IsParent)
                {
                    item.Popup += (s, e) => ItemPopup?.Invoke(s, Args(s));
                    Hook(item.MenuItems);
                }
                else
                    item.Click += (s, e) => (GetForm() as LVModuleForm)?.RaiseMenuItemClick(s, Args(s));
            }
        }

        LVModuleMenuEventArgs Args(object item) => new LVModuleMenuEventArgs(IdProvider?.GetId(item), (MenuItem)item);
    }

    /// <summary>Gives controls and menu items a string id.</summary>
    [ProvideProperty("Id", typeof(object))]
    public class LVIdPropertyProvider : Component, IExtenderProvider
    {
        readonly Hashtable ids = new Hashtable();

        public LVIdPropertyProvider(IContainer container) => container.Add(this);

        public bool CanExtend(object target) => target is Control || target is MenuItem;

        public string GetId(object target) => (string)ids[target];

        public void SetId(object target, string id) => ids[target] = id;
    }

    /// <summary>Gives controls and menu items the resource key of their Text.</summary>
    [ProvideProperty("TranslationID", typeof(object))]
    public class LVLanguagePropertyProvider : Component, IExtenderProvider
    {
        readonly Hashtable ids = new Hashtable();

        public LVLanguagePropertyProvider(IContainer container) => container.Add(this);

        public bool CanExtend(object target) => target is Control || target is MenuItem;

        public string GetTranslationID(object target) => (string)ids[target];

        public void SetTranslationID(object target, string id) => ids[target] = id;

        /// <summary>Sets each target's Text to its key's string in the current UI language.</summary>
        public void Translate(ResourceManager resources)
        {
            foreach (DictionaryEntry entry in ids)
                LVThreadSafe.SetProperty(entry.Key, "Text", null, resources.GetString((string)entry.Value));
        }
    }
}
