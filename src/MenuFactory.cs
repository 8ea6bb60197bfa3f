/*
 * Picks and applies menu visibility for the installed package. getMenu reads
 * AFIcontrol.Instance.Package and returns a new IAFIMenu. That object's Build method shows or
 * hides each top-level item and its direct dropdown items by passing their Tag strings to
 * containsString with the package keyword. deActivate and Activate toggle Enabled on the whole
 * strip. BuildCashBook hides a fixed set of top-level items by key; if Build runs after it, Build
 * sets those items' visibility again from their tags.
 */
using System.Windows.Forms;
using VALDERO.General;

namespace VALDERO
{
  public class MenuFactory
  {
      /// <summary>
      /// Every call returns a new instance; no menu object is kept between calls.
      /// </summary>
      public static IAFIMenu getMenu()
      {
          IAFIMenu tempVALDEROMenu=null;

          // The match is exact and case-sensitive: "Invoice" gives MenuInvoice, but "invoice" or a
          // null Package falls to default and gives MenuVALDERO.
          switch (AFIcontrol.Instance.Package)
          {
              case "VALDERO":
                  tempVALDEROMenu = new MenuVALDERO();
                  break;
              case "VALDEROInvoice":
                  tempVALDEROMenu = new MenuVALDEROInvoice();
                  break;
              case "Invoice":
                  tempVALDEROMenu = new MenuInvoice();
                  break;
              default:
                  // Default is VALDERO
                  tempVALDEROMenu = new MenuVALDERO();
                  break;
          }

          return tempVALDEROMenu;
      }
  }

  /// <summary>
  /// Shows only entries whose Tag holds "VALDERO" per VALDEROLibrary.containsString.
  /// </summary>
  internal class MenuVALDERO:IAFIMenu
  {
    public void Build(MenuStrip MainMenu)
    {
      if (MainMenu != null)
      {
        // The foreach casts every entry to ToolStripMenuItem, so a separator or any other
        // ToolStripItem in Items or DropDownItems throws InvalidCastException.
        foreach (ToolStripMenuItem mi in MainMenu.Items)
        {
          // A null Tag casts to null and goes to containsString as is; a Tag that is not a string
          // throws InvalidCastException.
          string tagString = (string)mi.Tag;

          if (VALDEROLibrary.containsString("VALDERO", tagString))
          {
            mi.Visible = true;
            // Only direct dropdown entries are set; deeper submenus keep their visibility, and the
            // children of a hidden top item are left as they were.
            foreach (ToolStripMenuItem submi in mi.DropDownItems)
            {
              string subtagString = (string)submi.Tag;
              if (VALDEROLibrary.containsString("VALDERO", subtagString))
              {
                submi.Visible = true;
              }
              else
                submi.Visible = false;
            }
          }
          else
            mi.Visible = false;
        }

        // The strip is shown once the pass ends, even if every item ended up hidden.
        MainMenu.Visible = true;
      }
    }

    /// <summary>
    /// Disables the whole strip without changing which items are visible; Activate reverses it.
    /// </summary>
    public void deActivate(MenuStrip MainMenu)
    {
      MainMenu.Enabled = false;
    }

    public void Activate(MenuStrip MainMenu)
    {
      MainMenu.Enabled = true;
    }

    public void BuildCashBook(MenuStrip MenuName)
    {
      // Each key must name an existing top-level item: the string indexer gives null for an
      // unknown key, and setting Visible on it then throws NullReferenceException.
      MenuName.Items["tsCompany"].Visible = false;
      MenuName.Items["tsAccount"].Visible = false;
      MenuName.Items["tsCOA"].Visible = false;
      MenuName.Items["tsSystemMaintenance"].Visible = false;
    }

  }

  internal class MenuInvoice : IAFIMenu
  {
    public void Build(MenuStrip MainMenu)
    {
      // MainMenu must not be null here, since Items is read with no check first.
      foreach (ToolStripMenuItem mi in MainMenu.Items)
      {
        string tagString = (string)mi.Tag;

        if (VALDEROLibrary.containsString("Invoice", tagString))
        {
          mi.Visible = true;
          foreach (ToolStripMenuItem submi in mi.DropDownItems)
          {
            string subtagString = (string)submi.Tag;
            if (VALDEROLibrary.containsString("Invoice", subtagString))
            {
              submi.Visible = true;
            }
            else
              submi.Visible = false;
          }
        }
        else
          mi.Visible = false;

      }
      MainMenu.Visible = true;
    }

    public void deActivate(MenuStrip MainMenu)
    {
      MainMenu.Enabled = false;
    }

    public void Activate(MenuStrip MainMenu)
    {
      MainMenu.Enabled = true;
    }

    public void BuildCashBook(MenuStrip MenuName)
    {
      MenuName.Items["tsCompany"].Visible = false;
      MenuName.Items["tsAccount"].Visible = false;
      MenuName.Items["tsCOA"].Visible = false;
      MenuName.Items["tsSystemMaintenance"].Visible = false;
      // Besides the four items the other variants share, this also hides tsInvoice and tsCustomer,
      // which must exist as well.
      MenuName.Items["tsInvoice"].Visible = false;
      MenuName.Items["tsCustomer"].Visible = false;
    }

  }

  internal class MenuVALDEROInvoice : IAFIMenu
  {
    public void Build(MenuStrip MainMenu)
    {
      // A null MainMenu makes Build do nothing and leaves Visible unchanged.
      if (MainMenu != null)
      {
        foreach (ToolStripMenuItem mi in MainMenu.Items)
        {
          string tagString = (string)mi.Tag;

          if (VALDEROLibrary.containsString("VALDEROInvoice", tagString))
          {
            mi.Visible = true;
            foreach (ToolStripMenuItem submi in mi.DropDownItems)
            {
              string subtagString = (string)submi.Tag;
              if (VALDEROLibrary.containsString("VALDEROInvoice", subtagString))
              {
                submi.Visible = true;
              }
              else
                submi.Visible = false;
            }
          }
          else
            mi.Visible = false;

          MainMenu.Visible = true;
        }
      }
    }

    public void deActivate(MenuStrip MainMenu)
    {
      MainMenu.Enabled = false;
    }

    public void Activate(MenuStrip MainMenu)
    {
      MainMenu.Enabled = true;
    }

    public void BuildCashBook(MenuStrip MenuName)
    {
      MenuName.Items["tsCompany"].Visible = false;
      MenuName.Items["tsAccount"].Visible = false;
      MenuName.Items["tsCOA"].Visible = false;
      MenuName.Items["tsSystemMaintenance"].Visible = false;
      MenuName.Items["tsInvoice"].Visible = false;
      MenuName.Items["tsCustomer"].Visible = false;
    }

  }
}
