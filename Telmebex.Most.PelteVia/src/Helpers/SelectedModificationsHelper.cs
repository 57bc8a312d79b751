/*
 * Builds the grouped list of selected modifications for copying, reconciling the user's current
 * selection with what is actually installed, and toggles a single modification's state in the main
 * modification tree. Both input trees are flattened to enabled modification items, compared by
 * name, and regrouped under each item's top-level ancestor. The last non-empty result is kept in a
 * static field. Newly installed items can then be put back at the position they had in that
 * earlier result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telmebex.Most.Common.Extensions;
using Telmebex.Most.PelteVia.Helpers.Comparers;
using Telmebex.Most.PelteVia.Group;
using Telmebex.Most.PelteVia.Modifications.Installed.Item;
using Telmebex.Most.Engine.Model;

namespace Telmebex.Most.PelteVia.Helpers;

public static class SelectedModificationsHelper
{
    /// <summary>
    /// Holds the result of the last call to GetSelectedModificationsList that returned a list, and
    /// is null until then. Only its per-group name order is read, to place newly installed items.
    /// </summary>
    private static IEnumerable<Modifications.Installed.Group.ViewModel> _previousSelectedModificationsList;

    /// <summary>
    /// Формирование отсортированного списка всех выбранных и установленных модификаций для копирования в буфер обмена.
    /// </summary>
    /// <param name="hasUnidentifiedFiles"></param>
    /// <param name="hasModifiedFiles"></param>
    public static ObservableCollection<Modifications.Installed.Group.ViewModel> GetSelectedModificationsList(out bool hasUnidentifiedFiles, out bool hasModifiedFiles)
    {
        hasUnidentifiedFiles = false;
        hasModifiedFiles = false;
        var installedMods = GroupViewModelExtension.ActualInstalledModsGroup();
        var allInstalledModsPlainList = GetPlainList(installedMods);
        var allSelectedModsPlainList = GetPlainList(GroupViewModelExtension.ActualSelectedModsGroup());

        // Все, что установлено, но имеет неактивное состояние чекбокса будем считать деинсталлированным.
        foreach (var uncheckedMod in allSelectedModsPlainList.Except(allInstalledModsPlainList, new NameComparer()))
        {
            // These items stay in the result and are flagged as ready but not installed, so they
            // are shown next to the installed ones.
            uncheckedMod.IsReady = true;
            uncheckedMod.IsInstalled = false;
        }

        // Получим установленные модификации, которые не были в предыдущем сеансе.
        var installedMods2AddDictionary = new Dictionary<ViewModel, Tuple<int, string>>();
        // The query is lazy. It is enumerated here and again during grouping, and both passes
        // yield the same item objects, so the flags set in this loop carry over.
        var installedMods2Add = allInstalledModsPlainList.Except(allSelectedModsPlainList, new NameComparer());
        foreach (var installedMod2Add in installedMods2Add)
        {
            installedMod2Add.IsReady = false;
            installedMod2Add.IsInstalled = true;

            var topParent = GetTopParent(installedMod2Add);
            // A new item is queued for ordered insertion only when its top-level group already
            // holds a selected item. Otherwise it is grouped normally further down.
            var allSelectedModsTopParentsGroup = allSelectedModsPlainList.Select(mod => GetTopParent(mod).Name).Distinct();
            if (allSelectedModsTopParentsGroup.Contains(topParent.Name, StringComparer.InvariantCultureIgnoreCase))
            {
                var orderIndex = -1;
                // If several previous groups contain the name, the index from the last of them
                // wins. A value of -1 means there was no previous position.
                foreach (var prevSelectedModifications in _previousSelectedModificationsList ?? Enumerable.Empty<Modifications.Installed.Group.ViewModel>())
                {
                    var prevSelectedModNames = prevSelectedModifications.Select(mod => mod.Name).ToList();
                    if (prevSelectedModNames.Contains(installedMod2Add.Name))
                    {
                        orderIndex = prevSelectedModNames.IndexOf(installedMod2Add.Name);
                    }
                }

                installedMods2AddDictionary.Add(installedMod2Add, new(orderIndex, topParent.Name));
            }
        }

        // Распределим модификации по группам.
        var selectedModListGrouped = allSelectedModsPlainList.Concat(installedMods2Add.Except(installedMods2AddDictionary.Keys)).GroupBy(mod => GetTopParent(mod));
        var selectedModificationsList = new List<Modifications.Installed.Group.ViewModel>();
        foreach (var group in selectedModListGrouped)
        {
            // Roots that are not group view models are skipped together with all of their items.
            if (group.Key is Modifications.Installed.Group.ViewModel modGroup)
            {
                // The existing group object is reused, so its earlier children are removed before
                // it is refilled.
                modGroup.Clear();

                group.ForEach(mod => modGroup.Add(mod));
                selectedModificationsList.Add(modGroup);
            }
        }

        // Для модификаций, которые ранее отсутствовали в списке, попробуем определить корректный порядок.
        foreach (var keyValuePair in installedMods2AddDictionary)
        {
            var selectedMod = keyValuePair.Key;
            int orderIndex = keyValuePair.Value.Item1;
            var parentName = keyValuePair.Value.Item2;
            var topParentGroup = selectedModificationsList.Find(res => res.Name.Equals(parentName, StringComparison.InvariantCultureIgnoreCase));
            if (topParentGroup != null)
            {
                // An index of -1, or one past Count, appends the item. For example, index 2 in a
                // group of five inserts the item as the third child.
                if (orderIndex == -1 || orderIndex > topParentGroup.Count)
                {
                    topParentGroup.Add(selectedMod);
                }
                else
                {
                    topParentGroup.Insert(orderIndex, selectedMod);
                }
            }
        }

        // An empty result returns null and leaves both out flags false and the stored previous
        // list unchanged.
        if (selectedModificationsList == null || selectedModificationsList.Count == 0)
        {
            return null;
        }

        hasUnidentifiedFiles = installedMods.HasUnidentifiedFiles;
        hasModifiedFiles = installedMods.HasModifiedFilesFiles;
        // This list supplies the name order for new items on the next call.
        _previousSelectedModificationsList = selectedModificationsList;
        return new ObservableCollection<Modifications.Installed.Group.ViewModel>(selectedModificationsList);
    }

    /// <summary>
    /// Locates the item with the same name in the matching top-level modification tree, then sets
    /// its status from modToUncheck's ready state: Checked when ready, Unchecked otherwise.
    /// SwitchStatus then runs on enabled leaves, and modToUncheck's ready state is flipped. A null
    /// argument does nothing.
    /// </summary>
    public static void SwitchModificationState(Client client, Modifications.Installed.Item.ViewModel modToUncheck)
    {
        if (modToUncheck == null)
        {
            return;
        }

        var topParent = GetTopParent(modToUncheck);
        // A tree is generated for the top-level name in the current language. When the names match
        // case-insensitively, it is replaced by the context's current modifications view model so
        // the change lands on that instance.
        var parentModification = Modifications.Item.Factory.Generate(Talritra.Application.Language.Name, topParent.Name, client);
        var originalModification = Context.View.Modifications.ViewModel;

        // Если корневая модификация совпадает с ТОП в списке, то выбирем ее, иначе - загенерированную обманку.
        if (parentModification.Name.Equals(originalModification.Name, StringComparison.InvariantCultureIgnoreCase))
        {
            parentModification = originalModification;
        }

        var modificationToSwitch = parentModification.Find(modToUncheck.Name);

        // Подавляем изменения и меняем состояние мода.
        modificationToSwitch.Suspend();

        if (modToUncheck.IsReady)
        {
            modificationToSwitch.Status = Modifications.Item.ViewModel.ItemStatus.Checked;
        }
        else
        {
            modificationToSwitch.Status = Modifications.Item.ViewModel.ItemStatus.Unchecked;
        }

        // Only enabled leaf items go through SwitchStatus. Groups and disabled items keep the
        // status set just above.
        if (modificationToSwitch is { IsEnabled: true, IsLeaf: true })
        {
            modificationToSwitch.SwitchStatus();
        }

        modToUncheck.SwitchReadyState();

        modificationToSwitch.Resume();
    }

    internal static ViewModel GetTopParent(ViewModel item)
    {
        // Follows Parent links recursively to the root. An item with no parent is its own top
        // parent.
        return item.Parent == null ? item : GetTopParent(item.Parent);
    }

    /// <summary>
    /// Формирует "плоский" список отмеченных пользователем модификаций.
    /// </summary>
    /// <param name="parent"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    private static IList<T> GetPlainList<T>(IEnumerable<T> parent)
        where T : ViewModel
    {
        var list = new List<T>();

        if (parent == null)
        {
            return list;
        }

        foreach (var child in parent)
        {
            // An enabled modification is taken as a whole and its children are not searched. Any
            // other item is descended into, with its children treated as T.
            if (child is { IsModification: true, Enabled: true })
            {
                list.Add(child);
            }
            else
            {
                list.AddRange(GetPlainList(child.Cast<T>()));
            }
        }

        // Distinct removes items reached more than once, using the type's default equality.
        return list.Distinct().ToList();
    }
}
