/*
 * Builds a DevExpress side navigation menu, a flyout submenu bar and a toolbar from a three-level
 * tree of groups, modules and submodules read for one program and user. The constructor loads that
 * tree once into the group list, and CreateMenu turns it into controls, storing each created nav
 * bar group or item back on its group, module or submodule. Mouse handlers later match the hovered
 * link against those stored references to decide which flyout group to show. When the menu is
 * editable, dropping a submodule in the flyout renumbers the positions of its siblings and saves
 * the new order for the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using elmeTia.Utilities;
using DevExpress.XtraBars;
using elmeTia.Controls.MenuManager.Utilities;
using elmeTia.Controls.MenuManager.Entity;
using elmeTia.Controls.MenuManager.Business;
using System.Drawing;
using elmeTia.Controls.MenuManager.Interface;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;

namespace elmeTia.Controls
{
    /// <summary>
    /// Holds the loaded menu tree and the flyout nav bar. CreateMenu must be called after
    /// construction, because the mouse and drag handlers read the nav bar references that it
    /// stores.
    /// </summary>
    public class Cl_MenuManager
    {
        /// <summary>
        /// Backing field for UserId, which is passed to the module query when the tree is loaded.
        /// </summary>
        private int vrcUserId;

        /// <summary>
        /// Groups of modules of the menu
        /// </summary>
        private List<Cl_Group> vrcGroups;
        /// <summary>
        /// The expanded (flyout) bar given to CreateMenu. It is null until CreateSideNavigationMenu
        /// runs, and every handler that shows or hides the flyout reads it.
        /// </summary>
        private NavBarControl vrcNavigationBar;
        private readonly I_Common vrcCommon;
        /// <summary>
        /// When true, dragging is enabled on the flyout bar and a drop persists the new submodule
        /// order.
        /// </summary>
        private Boolean vrcEditableMenu;

        /// <summary>
        /// UserId defaults to 0 when no user is given.
        /// </summary>
        public Cl_MenuManager(I_Common vrpCommon, Boolean vrpEditableMenu, int vrpUserId = 0)
        {
            vrcCommon = vrpCommon;
            vrcGroups = new List<Cl_Group>();
            // UserId must be assigned before LoadModulesData, because the module query reads it.
            UserId = vrpUserId;
            vrcEditableMenu = vrpEditableMenu;

            // Loads the data in the constructor, so Groups is already filled before any menu
            // controls exist.
            LoadModulesData();
        }

        /// <summary>
        /// The side menu is built before the toolbar. Both read the same group tree, and only the
        /// side menu stores control references back into it.
        /// </summary>
        public void CreateMenu(NavBarControl vrpMainNavBar, NavBarControl vrpExpandedNavBar, Bar vrpToolbar)
        {
            CreateSideNavigationMenu(vrpMainNavBar, vrpExpandedNavBar);
            CreateToolBar(vrpToolbar);
        }

        /// <summary>
        /// Walks the tree lazily, so nothing runs until the result is enumerated and each
        /// enumeration reads the current groups. With All, a module's submodules are yielded before
        /// the module itself. Unavailable entries are included too.
        /// </summary>
        internal IEnumerable<I_Module> GetModules(E_GetModuleType vrpType)
        {
            //Analyzing each group
            foreach (Cl_Group vrlGroup in vrcGroups)
            {
                //Analyzing each module
                foreach (Cl_Module vrlModule in vrlGroup.Modules)
                {
                    // Submodules come first, so a module with submodules A and B yields A, B, then
                    // the module.
                    if (vrpType == E_GetModuleType.Submodule || vrpType == E_GetModuleType.All)
                    {
                        //Analyzing each submodule
                        foreach (Cl_Submodule vrlSubmodule in vrlModule.Submodules)
                        {
                            yield return vrlSubmodule;
                        }
                    }

                    if (vrpType == E_GetModuleType.Module || vrpType == E_GetModuleType.All)
                    {
                        yield return vrlModule;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the tree from one flat list. Because the list is sorted by Type and then
        /// Position, every Where below keeps its children in Position order. A record whose
        /// ParentId does not match a loaded group or module of the right type is never placed in
        /// the tree.
        /// </summary>
        private void LoadModulesData()
        {
            //Taking the modules database information
            List<ClE_Module> vrlModules = ClM_Modules.ModulesGet(
                vrcCommon.CurrentLicense.ProgramId,
                UserId).OrderBy(vrlMod => vrlMod.Type)
                .ThenBy(vrlMod => vrlMod.Position).ToList();

            // Only records of type Group become roots, and each root then gets its children by
            // ParentId.
            foreach (ClE_Module vrlGroupEntity in vrlModules.Where(vrlItem =>
                vrlItem.Type == (short)E_ModuleType.Group))
            {
                //Creating the Group and adding his modules
                Cl_Group vrlGroup = new Cl_Group(vrlGroupEntity);

                // Modules are matched to their group by ParentId and restricted to the Module
                // type, so a submodule pointing at a group id is skipped.
                vrlGroup.AddModules(vrlModules.Where(vrlMod => vrlMod.ParentId == vrlGroupEntity.Id
                    && vrlMod.Type == (Int16)E_ModuleType.Module).ToList());

                foreach (Cl_Module vrlModule in vrlGroup.Modules)
                {
                    // Submodules are attached to each module only after AddModules has run, so the
                    // loop can use the Cl_Module wrappers that AddModules builds.
                    vrlModule.AddSubmodules(
                        vrlModules.Where(vrlSubMod => vrlSubMod.ParentId == vrlModule.Module.Id
                            && vrlSubMod.Type == (Int16)E_ModuleType.Submodule).ToList());
                }

                vrcGroups.Add(vrlGroup);
            }
        }

        /// <summary>
        /// Creates the toolbar buttons and groups
        /// </summary>
        private void CreateToolBar(Bar vrpToolbar)
        {
            // Only the first group button is added with beginGroup set to true, so a separator
            // appears before the whole block and not between groups.
            Boolean vrlBeginGroup = true;

            //Creating the groups of modules and his modules in toolbar
            foreach (Cl_Group vrlGroup in vrcGroups.Where(vrlItem => vrlItem.Group.Avaliable))
            {
                //Creating the button group
                BarSubItem vrlBarSubItem = new BarSubItem();
                // Each item takes the toolbar's BarManager. The nested items later copy it from
                // their parent, so every item belongs to the same manager.
                vrlBarSubItem.Manager = vrpToolbar.Manager;
                vrlBarSubItem.Caption = vrlGroup.Group.Name;
                vrlBarSubItem.Hint = vrlGroup.Group.Description;

                // Children are attached before the group button is linked into the toolbar.
                AddToolbarItems(vrlBarSubItem, vrlGroup);

                vrpToolbar.ItemLinks.Add(vrlBarSubItem, vrlBeginGroup);
                vrlBeginGroup = false;
            }
        }

        /// <summary>
        /// A module becomes a drop-down when it has at least one available submodule, and a plain
        /// button otherwise. Either way its click goes to the module's BarSubItem_ItemClick
        /// handler.
        /// </summary>
        private void AddToolbarItems(BarSubItem vrpBarSubItem, Cl_Group vrpGroup)
        {
            //Adding his childs
            foreach (Cl_Module vrlModule in vrpGroup.Modules.Where(
                vrlItem => vrlItem.Module.Avaliable))
            {
                // Only available submodules are counted. A module whose submodules are all
                // unavailable therefore gets a plain button.
                if (vrlModule.Submodules.Count(
                    vrlItem => vrlItem.Submodule.Avaliable) > 0)
                {
                    //Creating the submodule button
                    BarSubItem vrlBarSubItem = new BarSubItem();
                    vrlBarSubItem.Caption = vrlModule.Module.Name;
                    vrlBarSubItem.Hint = vrlModule.Module.Description;
                    vrlBarSubItem.Manager = vrpBarSubItem.Manager;
                    vrlBarSubItem.ItemClick += new ItemClickEventHandler(vrlModule.BarSubItem_ItemClick);

                    // Resolves to the Cl_Module overload, which adds one button per available
                    // submodule.
                    AddToolbarItems(vrlBarSubItem, vrlModule);
                    vrpBarSubItem.ItemLinks.Add(vrlBarSubItem);
                }
                else
                {
                    //Creating his button
                    BarButtonItem vrlBarButtonItem = new BarButtonItem();
                    vrlBarButtonItem.Caption = vrlModule.Module.Name;
                    vrlBarButtonItem.Hint = vrlModule.Module.Description;
                    vrlBarButtonItem.Manager = vrpBarSubItem.Manager;
                    vrlBarButtonItem.ItemClick += new ItemClickEventHandler(vrlModule.BarSubItem_ItemClick);

                    vrpBarSubItem.ItemLinks.Add(vrlBarButtonItem);
                }
            }
        }

        /// <summary>
        /// Second level of the toolbar: each available submodule becomes a button wired to its own
        /// BarButtonItem_ItemClick handler.
        /// </summary>
        private void AddToolbarItems(BarSubItem vrpBarSubItem, Cl_Module vrpModule)
        {
            //Adding his childs
            foreach (Cl_Submodule vrlSubmodule in vrpModule.Submodules.Where(
                vrlItem => vrlItem.Submodule.Avaliable))
            {
                //Creating his button
                BarButtonItem vrlSubModuleButton = new BarButtonItem();
                vrlSubModuleButton.Caption = vrlSubmodule.Submodule.Name;
                vrlSubModuleButton.Hint = vrlSubmodule.Submodule.Description;
                vrlSubModuleButton.Manager = vrpBarSubItem.Manager;
                vrlSubModuleButton.ItemClick += new ItemClickEventHandler(vrlSubmodule.BarButtonItem_ItemClick);

                vrpBarSubItem.ItemLinks.Add(vrlSubModuleButton);
            }
        }

        /// <summary>
        /// Mounts the menu side navigation buttons
        /// </summary>
        private void CreateSideNavigationMenu(NavBarControl vrpMainNavBar, NavBarControl vrpExpandedNavBar)
        {
            // Stored first, because CreateExpandedNavBarGroup, which runs during the loop below,
            // adds its groups to this field.
            vrcNavigationBar = vrpExpandedNavBar;

            // The main bar's mouse move decides when the flyout is shown. The flyout's own move
            // and leave events decide when it is hidden.
            vrpMainNavBar.MouseMove += (MainNavBar_MouseMove);
            vrpExpandedNavBar.MouseLeave += (ExpandedNavBar_MouseLeave);
            vrpExpandedNavBar.MouseMove += (ExpandedNavBar_MouseMove);
            if (vrcEditableMenu)
            {
                // Only dragging is granted here, and a drop is handled by
                // ExpandedNavBar_NavDragDrop.
                vrpExpandedNavBar.DragDropFlags = NavBarDragDrop.AllowDrag;
                vrpExpandedNavBar.NavDragDrop += (ExpandedNavBar_NavDragDrop);
            }

            //Analyzing each group
            foreach (Cl_Group vrlGroup in vrcGroups.Where(vrlItem => vrlItem.Group.Avaliable))
            {
                //Add the group at the side menu
                NavBarGroup vrlNavBarGroup = vrpMainNavBar.Groups.Add();

                vrlNavBarGroup.GroupStyle = NavBarGroupStyle.SmallIconsText;
                vrlNavBarGroup.GroupCaptionUseImage = NavBarImage.Small;
                vrlNavBarGroup.Caption = vrlGroup.Group.Name;
                vrlNavBarGroup.SmallImageIndex = vrlGroup.Group.Icon;
                vrlNavBarGroup.Hint = vrlGroup.Group.Description;

                // ShowExpandedBar treats a non-null NavBarGroup as "created", so unavailable
                // groups, which never reach this line, are skipped there.
                vrlGroup.NavBarGroup = vrlNavBarGroup;

                //Adding the group items
                AddGroupItems(vrlGroup, vrpMainNavBar);
            }
        }

        /// <summary>
        /// Adds the items of a group in the side menu
        /// </summary>
        private void AddGroupItems(Cl_Group vrpGroup, NavBarControl vrpMainNavBar)
        {
            //Analyzing each group module
            foreach (Cl_Module vrlModule in vrpGroup.Modules.Where(
                vrlItem => vrlItem.Module.Avaliable))
            {
                //Create the module at the side menu
                NavBarItem vrlNavBarItem = vrpMainNavBar.Items.Add();

                vrlNavBarItem.Caption = vrlModule.Module.Name;
                vrlNavBarItem.LargeImageIndex = vrlModule.Module.Icon;
                vrlNavBarItem.Hint = vrlModule.Module.Description;

                vrlNavBarItem.LinkClicked += new NavBarLinkEventHandler(vrlModule.NavBarItem_LinkClicked);

                // ShowExpandedBar finds the hovered module by comparing this stored item with the
                // item under the pointer.
                vrlModule.NavigationLink = vrlNavBarItem;

                //Creating the module sub-menu
                CreateExpandedNavBarGroup(vrlModule);

                vrpGroup.NavBarGroup.ItemLinks.Add(vrlNavBarItem);
            }
        }

        /// <summary>
        /// Creates a NavBarGroup at the expanded menu
        /// </summary>
        private void CreateExpandedNavBarGroup(Cl_Module vrpModule)
        {
            //Verify if the module has childrens
            if (vrpModule.Submodules.Count(
                vrlItem => vrlItem.Submodule.Avaliable) > 0)
            {
                //Creating the menu group
                NavBarGroup vrlNavBarGroup = vrcNavigationBar.Groups.Add();

                vrlNavBarGroup.GroupStyle = NavBarGroupStyle.SmallIconsText;
                vrlNavBarGroup.GroupCaptionUseImage = NavBarImage.Small;
                vrlNavBarGroup.Caption = vrpModule.Module.Name;
                vrlNavBarGroup.Hint = vrpModule.Module.Description;
                vrlNavBarGroup.SmallImageIndex = vrpModule.Module.Icon;

                //Analyzing each submodule
                foreach (Cl_Submodule vrlSubmodule in vrpModule.Submodules.Where(
                    vrlItem => vrlItem.Submodule.Avaliable))
                {
                    //Add items to menu group
                    NavBarItem vrlNavBarItem = vrcNavigationBar.Items.Add();

                    vrlNavBarItem.Caption = vrlSubmodule.Submodule.Name;
                    vrlNavBarItem.Hint = vrlSubmodule.Submodule.Description;
                    vrlNavBarItem.LargeImageIndex = vrlSubmodule.Submodule.Icon;

                    // Each flyout item stores its own NavigationLink. The drag handler uses it to
                    // map a dragged link back to its submodule.
                    vrlNavBarItem.LinkClicked += new NavBarLinkEventHandler(vrlSubmodule.NavBarItem_LinkClicked);

                    vrlNavBarGroup.ItemLinks.Add(vrlNavBarItem);
                    vrlSubmodule.NavigationLink = vrlNavBarItem;
                }

                // Assigned only after all items are linked. The drag handler later uses this
                // reference to find the module that owns a visible flyout group.
                vrpModule.NavBarGroup = vrlNavBarGroup;
            }
        }

        /// <summary>
        /// First hides every flyout group, then searches only groups that are expanded in the main
        /// bar for the module whose link was hovered. If that module has a flyout group and
        /// submodules, the flyout and that one group are shown. Otherwise the flyout is hidden. If
        /// no module matches, the flyout keeps its visibility with all its groups hidden.
        /// </summary>
        private void ShowExpandedBar(NavBarItem vrpItem)
        {
            //Hidden all submenus
            foreach (NavBarGroup vrlGroup in vrcNavigationBar.Groups)
            {
                vrlGroup.Visible = false;
            }

            //Searching the module
            foreach (Cl_Group vrlGroup in vrcGroups)
            {
                //Verify if the group is created
                if (vrlGroup.NavBarGroup != null)
                {
                    //Verify if the group is expanded
                    if (vrlGroup.NavBarGroup.Expanded)
                    {
                        foreach (Cl_Module vrlModule in vrlGroup.Modules)
                        {
                            //Check if this module is the desired
                            if (vrlModule.NavigationLink == vrpItem)
                            {
                                //Check if the module has a submodule
                                if (vrlModule.NavBarGroup != null)
                                {
                                    //If the module has a sub-menu, show-it
                                    if (vrlModule.Submodules.Count > 0)
                                    {
                                        vrcNavigationBar.Visible = true;
                                        vrlModule.NavBarGroup.Visible = true;
                                    }
                                    else
                                    {
                                        vrcNavigationBar.Visible = false;
                                    }
                                }
                                else
                                {
                                    vrcNavigationBar.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any hit on a link, its image, its caption or a group caption keeps the flyout logic
        /// active, and anything else hides the flyout. A group caption has no Link, so hovering it
        /// leaves the flyout as it is.
        /// </summary>
        private void MainNavBar_MouseMove(object sender, MouseEventArgs e)
        {
            NavBarControl vrlMainNavBar = sender as NavBarControl;

            Point vrlPoint = e.Location;
            NavBarHitInfo hitInfo = vrlMainNavBar.CalcHitInfo(vrlPoint);
            if (hitInfo.HitTest == NavBarHitTest.Link
                || hitInfo.HitTest == NavBarHitTest.LinkImage
                || hitInfo.HitTest == NavBarHitTest.LinkCaption
                || hitInfo.HitTest == NavBarHitTest.GroupCaption)
            {
                if (hitInfo.Link != null)
                {
                    ShowExpandedBar(hitInfo.Link.Item);
                }
            }
            else
            {
                vrcNavigationBar.Visible = false;
            }
        }

        /// <summary>
        /// e.Location is already in client coordinates. A move reported outside the client
        /// rectangle means the pointer has left, so the flyout is hidden.
        /// </summary>
        private void ExpandedNavBar_MouseMove(object sender, MouseEventArgs e)
        {
            //Caso o mouse não esteja mais sobre o menu expandido,
            //Escondendo o menu expandido
            NavBarControl vrlExpandedNavBar = sender as NavBarControl;

            Point vrlPoint = e.Location;
            if (!vrlExpandedNavBar.ClientRectangle.Contains(vrlPoint))
            {
                vrlExpandedNavBar.Visible = false;
            }
        }

        /// <summary>
        /// The cursor is read in screen coordinates and converted to client coordinates. The flyout
        /// is then hidden only if the pointer really is outside, so a leave event raised while the
        /// pointer is still inside does not close it.
        /// </summary>
        private void ExpandedNavBar_MouseLeave(object sender, EventArgs e)
        {
            //Caso o mouse não esteja mais sobre o menu expandido,
            //Escondendo o menu expandido
            NavBarControl vrlExpandedNavBar = sender as NavBarControl;

            //An SO glitch
            Point vrlPoint = Control.MousePosition;
            Point vrlClientPoint = vrlExpandedNavBar.PointToClient(vrlPoint);

            if (!vrlExpandedNavBar.ClientRectangle.Contains(vrlClientPoint))
            {
                vrlExpandedNavBar.Visible = false;
            }
        }

        /// <summary>
        /// Finds the first visible, non-empty flyout group that owns the dropped link, renumbers
        /// the Position values of that module's submodules, saves them, and stops. If the position
        /// did not change, the search goes on to the next group.
        /// </summary>
        private void ExpandedNavBar_NavDragDrop(object sender, NavBarDragDropEventArgs e)
        {
            //Caso movimentação dos itens seja permitida
            //Capitura o control e o level necessario em um evento de término do drap'n'drop
            NavBarControl vrlExpandedNavBar = sender as NavBarControl;

            foreach (NavBarGroup vrlNavBarGroup in vrlExpandedNavBar.Groups)
            {
                //Verifica se o grupo está visível e se ele tem item protanto em seu interior
                if (vrlNavBarGroup.Visible && vrlNavBarGroup.ItemLinks.Count > 0)
                {
                    //Verificando se o grupo tem os modulos que está sendo movido tanto
                    elmeTia.Controls.MenuManager.Utilities.Cl_Module vrlVisibleModule = (elmeTia.Controls.MenuManager.Utilities.Cl_Module)GetModules(
                        E_GetModuleType.Module).First(x => ((elmeTia.Controls.MenuManager.Utilities.Cl_Module)x).NavBarGroup == vrlNavBarGroup);

                    // Reads the dragged link from the drag data, and it is cast to NavBarItemLink
                    // below.
                    var vrlMovedLink = e.Data.GetData(typeof(NavBarItemLink));

                    if (vrlVisibleModule.Submodules.Any(x => x.NavigationLink ==
                        ((NavBarItemLink)vrlMovedLink).Item))
                    {
                        //Verificando o item que está sendo movido
                        Cl_Submodule vrlFirstMovedSubModule = vrlVisibleModule.Submodules.First(x =>
                            x.NavigationLink == ((NavBarItemLink)vrlMovedLink).Item);

                        //Caso a posição do item seja alterada
                        if (vrlFirstMovedSubModule.Submodule.Position != e.InsertPosition)
                        {
                            // Moving down, e.g. positions 1 to 5 with the item at 2 dropped at 4:
                            // the items at 3 and 4 become 2 and 3, and the moved item becomes 4.
                            if (vrlFirstMovedSubModule.Submodule.Position < e.InsertPosition)
                            {
                                //Caso o item alterado tenha ido abaixo, arrastando os demais
                                foreach (Cl_Submodule vrlSubmodule in vrlVisibleModule.Submodules.Where(x =>
                                    x.Submodule.Position > vrlFirstMovedSubModule.Submodule.Position
                                        && x.Submodule.Position <= e.InsertPosition))
                                {
                                    vrlSubmodule.Submodule.Position--;
                                }

                                vrlFirstMovedSubModule.Submodule.Position = e.InsertPosition;
                            }
                            else
                            {
                                //Caso o item alterado tenha ido acima, arrastando os demais
                                foreach (Cl_Submodule vrlSubmodule in vrlVisibleModule.Submodules.Where(x =>
                                    x.Submodule.Position < vrlFirstMovedSubModule.Submodule.Position
                                        && x.Submodule.Position > e.InsertPosition))
                                {
                                    vrlSubmodule.Submodule.Position++;
                                }
                                // Moving up, e.g. the item at 4 dropped at 1: the items at 2 and 3
                                // become 3 and 4, and the moved item becomes 1 + 1 = 2.
                                vrlFirstMovedSubModule.Submodule.Position = e.InsertPosition + 1;
                            }

                            //Gravando na Base de Dados a alteração na posição de cada item
                            SaveModulesOrder(vrlVisibleModule.Submodules);
                            // Stops after the first group whose order changed, so at most one
                            // module is saved per drop.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure the user's own menu copy exists before saving, then saves every submodule of
        /// the module, not only those whose position changed. The id used is the global current
        /// user's, not this instance's UserId.
        /// </summary>
        private void SaveModulesOrder(List<Cl_Submodule> vrpSubmodules)
        {
            CreateVariantUserMenu(vrcCommon.CurrentLicense.ProgramId);

            foreach (Cl_Submodule vrlSubmodule in vrpSubmodules)
            {
                ClM_Modules.ModuleOrderSave(vrlSubmodule.Submodule, Cl_ProgramProperties.User.Id);
            }
        }

        /// <summary>
        /// Returns the flat module records for the given program and the global current user, with
        /// no re-sorting.
        /// </summary>
        public static List<ClE_Module> GetModules(int vrpProgramId)
        {
            return ClM_Modules.ModulesGet(vrpProgramId, Cl_ProgramProperties.User.Id);
        }

        /// <summary>
        /// Copies the whole module list for the current user when the first record has a
        /// VariantUserId of 0, which is read here as "no user variant yet". First throws when no
        /// modules are returned.
        /// </summary>
        public static void CreateVariantUserMenu(int vrpProgramId)
        {
            List<ClE_Module> vrlModules = new List<ClE_Module>();
            vrlModules = GetModules(vrpProgramId);

            if (vrlModules.First().VariantUserId == 0)
            {
                
                foreach (var item in vrlModules)
                {
                    ClM_Modules.ModuleOrderSave(item, Cl_ProgramProperties.User.Id);
                }
            }
        }

        /// <summary>
        /// Read by LoadModulesData during construction. Changing it afterwards does not reload the
        /// tree.
        /// </summary>
        public int UserId
        {
            get { return vrcUserId; }
            set { vrcUserId = value; }
        }

        /// <summary>
        /// Returns the live list itself, so callers see, and can change, the same groups the menus
        /// were built from.
        /// </summary>
        public List<Cl_Group> Groups
        {
            get { return vrcGroups; }
        }
    }
}
