/*
 * Test helpers: the rows of an application of the test's own in the report menu database, and
 * the report manager window built as the start program builds it, with a way to answer the
 * dialogs that a job opens.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Sage.Presentation.Reporting;
using Sage.Presentation.Reporting.Example;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.Reporting.Tests
{
    /// <summary>
    /// The report menu rows of one application, made for one test and deleted after it.
    /// </summary>
    internal class TestApplication : IDisposable
    {
        public TestApplication()
        {
            Name = "test-" + Guid.NewGuid().ToString("N");
        }

        public string Name { get; private set; }

        /// <summary>
        /// Stores a report whose file, the temporary folder's name.rpt, exists.
        /// </summary>
        public void Insert(string groupPath, string name, int groupOrder)
        {
            string file = Path.Combine(Path.GetTempPath(), name + ".rpt");
            File.WriteAllText(file, string.Empty);
            Query("INSERT INTO report_menu (application, name, group_path, file_path, group_order) VALUES (@app, @name, @group, @file, @order)", Name, name, groupPath, file, groupOrder);
        }

        /// <summary>
        /// The stored reports, each as "group path|name|file name|group order", in id order.
        /// </summary>
        public List<string> Rows()
        {
            return Query("SELECT concat_ws('|', group_path, name, regexp_replace(file_path, '^.*/', ''), coalesce(group_order::text, '')) FROM report_menu WHERE application = @app ORDER BY report_menu_id", Name)
                .Cast<string>().ToList();
        }

        public void Dispose()
        {
            Query("DELETE FROM report_menu WHERE application = @app", Name);
        }

        private static List<object> Query(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ReportMenu"].ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                string[] names = { "app", "name", "group", "file", "order" };
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue(names[i], values[i]);
                }

                List<object> result = new List<object>();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(reader[0]);
                    }
                }

                return result;
            }
        }
    }

    /// <summary>
    /// The start program's window for a test application, shown.
    /// </summary>
    internal class ReportWindow : IDisposable
    {
        public ReportWindow(TestApplication app)
        {
            Form = new ReportManagerForm(app.Name);
            Form.Show();
            List = Find<ReportListTreeView>(Form).Single();
            Panel = Find<ReportDetailPanel>(Form).Single();
            Tree = Find<TreeViewAdv>(List).Single();
            Tree.ExpandAll();
        }

        public ReportManagerForm Form { get; private set; }

        public ReportListTreeView List { get; private set; }

        public ReportDetailPanel Panel { get; private set; }

        public TreeViewAdv Tree { get; private set; }

        /// <summary>
        /// The editor shown in the panel.
        /// </summary>
        public ReportDetail Detail
        {
            get { return (ReportDetail)Panel.Controls[0]; }
        }

        public ComboBox Group
        {
            get { return (ComboBox)Detail.Controls["groupPathcombo"]; }
        }

        public TextBox Name
        {
            get { return (TextBox)Detail.Controls["name"]; }
        }

        public TextBox FilePath
        {
            get { return (TextBox)Detail.Controls["filePath"]; }
        }

        /// <summary>
        /// Every node's full path, in tree order.
        /// </summary>
        public List<string> Paths()
        {
            List<string> paths = new List<string>();
            AddPaths(Tree.Nodes, paths);
            return paths;
        }

        /// <summary>
        /// Finds a node by its full path, such as "Reports\Sales\Q1".
        /// </summary>
        public TreeNodeAdv Node(string fullPath)
        {
            TreeNodeAdvCollection nodes = Tree.Nodes;
            TreeNodeAdv node = null;
            foreach (string text in fullPath.Split('\\'))
            {
                node = nodes.Cast<TreeNodeAdv>().Single(n => n.Text == text);
                nodes = node.Nodes;
            }

            return node;
        }

        /// <summary>
        /// Selects a node as a click on it does.
        /// </summary>
        public void Select(string fullPath)
        {
            Tree.SelectedNode = Node(fullPath);
        }

        public void Click(string button)
        {
            Find<Button>(Form).Single(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// Types into the group box as a user does, which leaves no item selected.
        /// </summary>
        public void TypeGroup(string text)
        {
            Group.SelectedIndex = -1;
            Group.Text = text;
        }

        /// <summary>
        /// Runs an action, answers each dialog it opens, and returns the text of each.
        /// </summary>
        /// <param name="action">What opens the dialogs.</param>
        /// <param name="answer">Answers a dialog; null closes it.</param>
        public static List<string> Answer(Action action, Action<Form> answer = null)
        {
            List<string> texts = new List<string>();
            FieldInfo messageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        texts.Add(messageText.DeclaringType.IsInstanceOfType(dialog) ? (string)messageText.GetValue(dialog) : dialog.Text);
                        if (answer == null)
                        {
                            dialog.Close();
                        }
                        else
                        {
                            answer(dialog);
                        }
                    }
                };
                timer.Start();
                action();
            }

            return texts;
        }

        /// <summary>
        /// Answers a file dialog with a file's path.
        /// </summary>
        public static void ChooseFile(Form dialog, string path)
        {
            Find<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Find<Button>(dialog).Single(b => b.Text == "Open").PerformClick();
        }

        /// <summary>
        /// Makes a report file that exists, with the given extension.
        /// </summary>
        public static string NewFile(string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(path, string.Empty);
            return path;
        }

        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }

                foreach (T found in Find<T>(child))
                {
                    yield return found;
                }
            }
        }

        public void Dispose()
        {
            Form.Dispose();
        }

        private static void AddPaths(TreeNodeAdvCollection nodes, List<string> paths)
        {
            foreach (TreeNodeAdv node in nodes)
            {
                paths.Add(node.FullPath);
                AddPaths(node.Nodes, paths);
            }
        }
    }
}
