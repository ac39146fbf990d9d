using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.Xml;
using System.Text;

namespace ConID1356
{
	class saveandrestoreTreeNode
	{

		public void SauveTreeView( TreeView treeView, string FileName)
		{
       
            ArrayList list = new ArrayList( ); 

            FileStream stream = File.OpenWrite( FileName ); 
            try
            {
                BinaryFormatter b = new BinaryFormatter( ); 

                // Only top-level nodes are listed; their children are serialized inside each TreeNode.
                foreach( TreeNode node in treeView.Nodes ) 
                    list.Add( node ); 

                b.Serialize( stream, list ); 
            }
            finally
            {
                stream.Close( ); 
            }
	
		}

		public void ChargeTreeView( TreeView treeView , string FileName)
		{
                FileStream stream = File.OpenRead( FileName ); 
                try
                {
                    BinaryFormatter b = new BinaryFormatter( ); 
                    // The binder limits which types the stream may create; anything else makes
                    // Deserialize throw SerializationException.
                    b.Binder = new TreeViewSerializationBinder( );
                    treeView.Nodes.Clear( ); 
                    treeView.BeginUpdate( ); 
                    ArrayList list = (ArrayList)b.Deserialize( stream ); 

                    foreach( TreeNode node in list ) 
                        treeView.Nodes.Add( node ); 
                }
                finally
                {
                    treeView.EndUpdate( ); 
                    stream.Close( );
                }

		}

		public void LaunchWriting (string  filename, TreeNode Tnode)
		{

			XmlTextWriter textWriter;

			textWriter = new XmlTextWriter (filename,System.Text.Encoding.UTF8);
			try
			{

				//On ajoute une mise en forme automatique au fichier afin de faciliter la compréhension et le dépannage ! 
				textWriter.Formatting  = Formatting.Indented;

				//On ajoute une tabulation pour la mise en forme
				textWriter.Indentation +=2;
    
				//On crée maintenant l'entête du fichier xml (<?xml version="1.0"?>)
				textWriter.WriteStartDocument();

				// The node passed in is the one root element; its children are written inside it.
				textWriter.WriteStartElement(Tnode.Text);
				foreach (TreeNode n in Tnode.Nodes)
					writeNodeXml(textWriter, n, filename);
				textWriter.WriteEndElement();
			}
			finally
			{
				//On ferme le XmlTextWriter en fin de traitement
				textWriter.Close();
			}
 
		}


		//La méthode récursive permettant de récupérer l'ensemble des noeuds de chaque branches de l'arbre...
		public void writeNodeXml (XmlWriter w, TreeNode tn, string filename)
		{
			string s;
			string s1, s2;

			//Si il  a des noeuds enfants ou que le noeud ne commence pas par Value:
			if (tn.Nodes !=null && (!tn.Text.StartsWith("Value:")))
  			{	
				//Si écrit un élément
				if (tn.Text!="Attributes")
				{
					//Balise d'ouverture avec nom du noeud
					w.WriteStartElement(tn.Text);

					foreach (TreeNode node in tn.Nodes)
						writeNodeXml(w, node, filename);

					//Balise de fermeture
					w.WriteEndElement();
				}
				else
				{
					foreach (TreeNode node in tn.Nodes)
					{
						s=node.Text;
						// A child of "Attributes" reads name="value". For id="42", s1 is id and s2
						// is 42; the value may hold '=' itself.
						s1=s.Split('=')[0];
						s=node.Text;
						s2=s.Split(new char[] {'='}, 2)[1];
						s=s2;
						s2=s.Split('"')[1];
						w.WriteAttributeString(s1,s2);
					}
				}
  			}
			else
			{
				if ((tn.Parent.Text!="Attributes" )&& (tn.Text!="Attributes"))
				{
					s=tn.Text;
					// Drops the 6-character "Value:" prefix, so "Value:abc" writes abc.
					w.WriteString(s.Remove(0,6));
				}
			}
		}
	}

	sealed class TreeViewSerializationBinder : SerializationBinder
	{
		private static readonly Type[] AllowedTypes =
		{
			typeof(object),
			typeof(string),
			typeof(decimal),
			typeof(DateTime),
			typeof(TimeSpan),
			typeof(ArrayList),
			typeof(TreeNode),
			typeof(OwnerDrawPropertyBag),
			typeof(System.Drawing.Font),
			typeof(System.Drawing.Color)
		};

		private static bool IsAllowed(Type type)
		{
			// Arrays are judged by their innermost element type, so string[][] counts as string.
			while (type.IsArray)
				type = type.GetElementType();

			if (type.IsGenericType)
			{
				foreach (Type argument in type.GetGenericArguments())
					if (!IsAllowed(argument))
						return false;
			}

			// Types from this assembly need no list entry, but their generic arguments were
			// already checked above.
			if (type.Assembly == typeof(TreeViewSerializationBinder).Assembly)
				return true;

			// A generic type from another assembly is refused even when every argument passes.
			if (type.IsGenericType)
				return false;

			return type.IsPrimitive || type.IsEnum || Array.IndexOf(AllowedTypes, type) >= 0;
		}

		public override Type BindToType(string assemblyName, string typeName)
		{
			string shortName = new AssemblyName(assemblyName).Name;
			Assembly own = typeof(TreeViewSerializationBinder).Assembly;

			// The assembly short name is checked before Type.GetType runs, so a name outside this
			// list never gets an assembly loaded.
			if (shortName != "mscorlib" &&
				shortName != "System" &&
				shortName != "System.Drawing" &&
				shortName != "System.Windows.Forms" &&
				shortName != own.GetName().Name)
				throw new SerializationException("Type not allowed: " + typeName);

			Type type = Type.GetType(typeName + ", " + assemblyName);
			if (type == null)
				throw new SerializationException("Type not found: " + typeName);
			if (!IsAllowed(type))
				throw new SerializationException("Type not allowed: " + typeName);
			return type;
		}
	}
}
