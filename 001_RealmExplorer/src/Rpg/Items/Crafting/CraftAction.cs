/*
 * Describes a crafting request by action type, template name, index and quantity; the constructor
 * uses None and an empty template name.
 */
using System;

namespace RealmExplorer.Rpg.Items.Crafting
{
  public class CraftAction
  {
    public CraftActionType ActionType { get; set; }
    public string TemplateName { get; set; }
    public byte Index { get; set; }
    public UInt16 Quantity { get; set; }

    public CraftAction()
    {
      ActionType = CraftActionType.None;
      TemplateName = "";
      Quantity = 0;
      Index = 0;
    }
  }
}
