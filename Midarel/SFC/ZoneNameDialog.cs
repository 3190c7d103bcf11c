/*
 * Shows zone names as a tree of floors, tenants, areas and indoor units taken from Settings, and
 * can save that tree as indented text. UpdateTreeView rebuilds the TreeView from Settings;
 * Initialize runs it, and because it is public it can be run again after Settings changes. The
 * GetTreeNode overloads find nodes by Name keys built from the format fields, which is how each
 * indoor record is attached to an existing floor, tenant or area node. The Save menu turns the
 * tree into text lines with the two MakeTreeText overloads and writes them to a chosen file.
 */
namespace Midarel.SFC
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Text;
  using System.Windows.Forms;
  using VALRIVIA.Framework.Collections;
  using Midarel.Entity;
  using Midarel.SFC.Properties;

  /// <summary>ゾーン名ダイアログです。</summary>
  public partial class ZoneNameDialog : BaseWindow
  {

    /// <summary>フロアノードの名称のフォーマットです。</summary>
    private string FloorNodeName = "Floor{0}";

    /// <summary>テナントノードの名称のフォーマットです。</summary>
    private string TenantNodeName = "Tenant{0}";

    /// <summary>エリアノードの名称のフォーマットです。</summary>
    private string AreaNodeName = "Area{0}";

    /// <summary>室内ノードの名称のフォーマットです。</summary>
    private string IndoorNodeName = "Indoor{0}";

    /// <summary>下に兄弟ノードが続く場合の縦線の文字列です。</summary>
    private string TreeLineNext = "| ";

    /// <summary>後に兄弟ノードが続くノードの枝の文字列です。</summary>
    private string TreeLineNode = "+---";

    /// <summary>最後のノードの枝の文字列です。</summary>
    private string TreeLineNodeEnd = "+---";

    /// <summary>
    /// While this is null, UpdateTreeView returns early and leaves whatever nodes the tree already
    /// shows.
    /// </summary>
    private Settings _settings;

    /// <summary>設定データを設定・取得します。</summary>
    /// <value>設定</value>
    [System.ComponentModel.Browsable(false)]
    public Settings Settings
    {
      get { return _settings; }
      set { _settings = value; }
    }

    /// <summary>イニシャライズです。</summary>
    public ZoneNameDialog()
    {
      this.FormClosing += this.ZoneNameDialog_FormClosing;
      this.InitializeComponent();
    }

    /// <summary>データからツリーを更新します。</summary>
    public void UpdateTreeView()
    {
      // The tree is not cleared here, so old nodes stay visible when there are no settings.
      if (this.Settings == null)
      {
        return;
      }
      try
      {

        this.ZoneNameTreeView.BeginUpdate();
        // The top node is captured before Clear so that the scroll position can be found again by
        // Name once the tree is rebuilt.
        var beforeTopNode = this.ZoneNameTreeView.TopNode;
        this.ZoneNameTreeView.Nodes.Clear();

        // Floors are added first, as root nodes. An indoor unit whose floor number has no entry in
        // FloorNames is skipped at the continue below.
        foreach (var p in this.Settings.ZoneNameSetting.FloorNames)
        {
          var node = new TreeNode() { Text = p.Name };
          node.Name = string.Format(this.FloorNodeName, p.No);
          this.ZoneNameTreeView.Nodes.Add(node);
        }

        foreach (var p in this.Settings.ZoneSetting.GetIndoorList())
        {
          var floorNode = this.GetTreeNode(string.Format(this.FloorNodeName, p.FloorNo));
          if (floorNode == null)
          {
            continue;
          }

          // The tenant is looked up only under this floor, so the same tenant number under two
          // floors gives two separate nodes. It is created on first use and skipped when
          // TenantNames has no entity for it.
          var tenantNode = this.GetTreeNode(string.Format(this.TenantNodeName, p.TenantNo), floorNode);
          if (tenantNode == null)
          {
            var zoneNameEntity = this.Settings.ZoneNameSetting.TenantNames.GetEntity(p.TenantNo);
            if (zoneNameEntity == null)
            {
              continue;
            }

            tenantNode = new TreeNode() { Text = zoneNameEntity.Name };
            tenantNode.Name = string.Format(this.TenantNodeName, zoneNameEntity.No);
            floorNode.Nodes.Add(tenantNode);
          }

          // An area node is created under the tenant the first time it is needed. If no name
          // exists, the unit is skipped, but the tenant node just created stays in the tree.
          var areaNode = this.GetTreeNode(string.Format(this.AreaNodeName, p.AreaNo), tenantNode);
          if (areaNode == null)
          {
            var zoneNameEntity = this.Settings.ZoneNameSetting.AreaNames.GetEntity(p.AreaNo);
            if (zoneNameEntity == null)
            {
              continue;
            }

            areaNode = new TreeNode() { Text = zoneNameEntity.Name };
            areaNode.Name = string.Format(this.AreaNodeName, zoneNameEntity.No);
            tenantNode.Nodes.Add(areaNode);
          }

          // Indoor nodes are never looked up first, so each record in GetIndoorList adds its own
          // node.
          var indoorNode = new TreeNode() { Text = p.UnitName };
          indoorNode.Name = string.Format(this.IndoorNodeName, p.No);
          areaNode.Nodes.Add(indoorNode);
        }

        // Only root (floor) nodes with no children are pruned. They are collected into a list
        // first because removing items from Nodes while enumerating it would break the foreach.
        var deleteNodes = new System.Collections.Generic.List<TreeNode>();
        foreach (TreeNode node in this.ZoneNameTreeView.Nodes)
        {
          if (node.Nodes.Count == 0)
          {
            deleteNodes.Add(node);
          }
        }

        foreach (TreeNode node in deleteNodes)
        {
          this.ZoneNameTreeView.Nodes.Remove(node);
        }

        this.ZoneNameTreeView.ExpandAll();

        // The old top node is searched for across the whole tree by Name, and the first match is
        // used. If it is gone, the first root is shown at the top instead, when one exists.
        var newNode = beforeTopNode == null ? null : this.GetTreeNode(beforeTopNode.Name);
        if (newNode == null)
        {
          if (this.ZoneNameTreeView.Nodes.Count > 0)
          {
            this.ZoneNameTreeView.TopNode = this.ZoneNameTreeView.Nodes[0];
          }
        }
        else
        {
          this.ZoneNameTreeView.TopNode = newNode;
        }
      }
      finally
      {
        // Runs in finally so the tree repaints even when the rebuild throws.
        this.ZoneNameTreeView.EndUpdate();
      }
    }

    protected override void Initialize()
    {
      base.Initialize();
      this.UpdateTreeView();
    }

    private void ZoneNameDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        // Only a close started by the user is cancelled and turned into Hide, so the same instance
        // can be shown again. Other close reasons close the form.
        if (e.CloseReason == CloseReason.UserClosing)
        {
          e.Cancel = true;
          this.Hide();
        }
      }
      catch (Exception ex)
      {
        this.ShowException(ex);
      }
    }

    private void FileSaveToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        using (var d = new SaveFileDialog())
        {
          d.Filter = this.GetMessage(MessageID.I1701);
          if (d.ShowDialog(this) != DialogResult.OK)
          {
            return;
          }

          var sb = new StringBuilder();
          // The result of MakeTreeText replaces the builder just created. The StreamWriter
          // overwrites any existing file.
          sb = this.MakeTreeText();
          using (var sw = new StreamWriter(d.FileName))
          {
            sw.Write(sb.ToString());
          }

          this.ShowMessage(MessageID.I1702, MessageBoxIcon.Asterisk);
        }
      }
      catch (Exception ex)
      {
        this.ShowException(ex);
      }
    }

    private void FileExitToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      try
      {
        this.Close();
      }
      catch (Exception ex)
      {
        this.ShowException(ex);
      }
    }

    /// <summary>
    /// Runs a depth-first search over each root in order and returns the first node whose Name
    /// matches, or null.
    /// </summary>
    private TreeNode GetTreeNode(string targetNodeName)
    {
      foreach (TreeNode nodes in this.ZoneNameTreeView.Nodes)
      {
        var node = this.GetTreeNode(targetNodeName, nodes);
        if (node != null)
        {
          return node;
        }
      }

      return null;
    }

    private TreeNode GetTreeNode(string targetNodeName, TreeNode targetNodes)
    {
      // An empty Name, for example on a node without a key, never matches.
      if (string.IsNullOrEmpty(targetNodeName))
      {
        return null;
      }

      if (targetNodes.Name == targetNodeName)
      {
        return targetNodes;
      }

      foreach (TreeNode nodes in targetNodes.Nodes)
      {
        var node = this.GetTreeNode(targetNodeName, nodes);
        if (node != null)
        {
          return node;
        }
      }

      return null;
    }

    /// <summary>
    /// For roots A (children x, y) and B (child z), the output lines are "+---A", "|   +---x", "|
    /// +---y", "+---B", "    +---z". A non-last root passes "|   " down to its children and the
    /// last root passes four spaces, so the vertical line stops after the last sibling.
    /// </summary>
    private StringBuilder MakeTreeText()
    {
      var builder = new StringBuilder();

      for (var i = 0; i <= this.ZoneNameTreeView.Nodes.Count - 1; i++)
      {
        var parentNode = this.ZoneNameTreeView.Nodes[i];
        string nestString = null;
        if (i < this.ZoneNameTreeView.Nodes.Count - 1)
        {
          nestString = string.Format("{0}{1}", this.TreeLineNext, new string(' ', 2));
          builder.AppendLine(string.Format("{0}{1}", this.TreeLineNode, parentNode.Text));
        }
        else
        {
          nestString = new string(' ', 4);
          builder.AppendLine(string.Format("{0}{1}", this.TreeLineNodeEnd, parentNode.Text));
        }

        builder.Append(this.MakeTreeText(parentNode, nestString).ToString());
      }

      return builder;
    }

    /// <summary>
    /// Works recursively. Each level adds four characters to the prefix: "|   " after a non-last
    /// child and four spaces after the last one. Both branch strings are "+---", so only the prefix
    /// shows whether more siblings follow.
    /// </summary>
    private StringBuilder MakeTreeText(TreeNode targetNodes, string nestString)
    {
      var builder = new StringBuilder();

      for (var i = 0; i <= targetNodes.Nodes.Count - 1; i++)
      {
        var node = targetNodes.Nodes[i];
        string tempString = null;
        if (i < targetNodes.Nodes.Count - 1)
        {
          tempString = string.Format("{0}{1}{2}", nestString, this.TreeLineNext, new string(' ', 2));
          builder.AppendLine(string.Format("{0}{1}{2}", nestString, this.TreeLineNode, node.Text));
        }
        else
        {
          tempString = string.Format("{0}{1}", nestString, new string(' ', 4));
          builder.AppendLine(string.Format("{0}{1}{2}", nestString, this.TreeLineNodeEnd, node.Text));
        }

        builder.Append(this.MakeTreeText(node, tempString).ToString());
      }

      return builder;
    }
  }
}
