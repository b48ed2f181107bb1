/*
 * Builds a tool from an XML node: reads its assembly, namespace and classname child elements,
 * loads that assembly by name, resolves the type, and creates it through its parameterless
 * constructor as an ITool.
 */
using System;
using System.Xml.XPath;
using System.Reflection;

namespace ALRINOR.Renvirio.Framework
{
	internal class ToolFactory
	{
		public static ITool ParseXML( XPathNavigator nav )
		{
			XPathExpression xpathExprAttr = XPathExpression.Compile( "assembly" );
			XPathNodeIterator nodeItr = nav.Select( xpathExprAttr );
			nodeItr.MoveNext();
			String strAssemblyFile = nodeItr.Current.Value;

			xpathExprAttr = XPathExpression.Compile( "namespace" );
			nodeItr = nav.Select( xpathExprAttr );
			nodeItr.MoveNext();
			String strAssemblyNamespace = nodeItr.Current.Value;

			xpathExprAttr = XPathExpression.Compile( "classname" );
			nodeItr = nav.Select( xpathExprAttr );
			nodeItr.MoveNext();
			String strClassName = nodeItr.Current.Value;

			Assembly assembly = Assembly.Load( strAssemblyFile );
			// Tries the namespace-qualified name first, then the bare class name; namespace "A.B"
			// with class "C" tries "A.B.C", then "C".
			Type t = assembly.GetType( String.IsNullOrEmpty( strAssemblyNamespace ) ? strClassName : strAssemblyNamespace + "." + strClassName ) ?? assembly.GetType( strClassName );
			return (ITool)Activator.CreateInstance( t );
		}
	}
}
