/*
 * Shows three sample messages in a hierarchical grid, where each message can expand into a child
 * table of its related messages. The constructor adds a child table definition bound to the
 * Related property and then sets the items. Each top-level Message builds its three child messages
 * itself. When a selection adds records, the selection handler expands the first added row so that
 * its children appear.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;

namespace RadGridViewWpf_2009_Q1SP11
{
    public partial class Window1 : Window
    {
        public Window1()
        {
            this.InitializeComponent();

            GridViewTableDefinition tableDefinition = new GridViewTableDefinition();
            // The child table reads each parent item's Related list, so this relation name must
            // match that property's name.
            tableDefinition.Relation = new Telerik.Windows.Data.PropertyRelation("Related");
            this.RadGridView1.TableDefinition.ChildTableDefinitions.Add(tableDefinition);
            this.RadGridView1.ItemsSource = new Message[]
            {
                new Message()
                {
                    Sender="cat@mail.example",
                    Subject="Cats are cool",
                    Size=100
                },
                new Message()
                {
                    Sender="mouse@mail.example",
                    Subject="Mice are cool",
                    Size=100
                },
                new Message()
                {
                    Sender="dog@mail.example",
                    Subject="Dogs are cool",
                    Size=100
                }                             
            };
        }
        private void RadGridView1_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (e.AddedRecords.Count > 0)
            {
                // Only the first added record is expanded; any other records added in the same
                // selection change stay as they are.
                Telerik.Windows.Data.ExpandableDataRecord record = (Telerik.Windows.Data.ExpandableDataRecord)e.AddedRecords[0];
                record.IsExpanded = true;
            }
         }
    }

    public class Message
    {
        string subject;
        string sender;         
        int size;
        List<Message> related;

        public Message()
        {
          this.Related = new List<Message>();
          for( int i = 0; i < 3; ++i )
          {          
            // Children are built with the flag constructor so they get no children of their own,
            // whereas calling the parameterless constructor here would recurse without end.
            this.Related.Add(new Message(false));
          }
        }

        public Message(bool flag)
        {
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Sender
        {
            get { return sender; }
            set { sender = value; }
        }

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public List<Message> Related
        {
            get { return related; }
            set { related = value; }
        }       
    }
}
