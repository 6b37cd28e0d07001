/*
 * A tree-list node operation that, for each node the tree visits, runs the supplied action only
 * where that node's data record is the very same object as the given TreeItemWrapper. The object
 * cast makes this a reference comparison, which pairs the view-model item with its own UI node.
 */
using Sytebex.Shell.Model.Observable;
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace Sytebex.Shell.View.Tools
{
    public class TreeListOperationOnProvidedNode : TreeListOperation
    {
        private readonly Action<TreeItemWrapper, TreeListNode> _actionForProvidedNode;
        private readonly TreeItemWrapper _viewModelNode;

        public TreeListOperationOnProvidedNode(TreeItemWrapper viewModelNode, Action<TreeItemWrapper, TreeListNode> actionForProvidedNode)
        {
            _viewModelNode = viewModelNode;
            _actionForProvidedNode = actionForProvidedNode;
        }

        public override void Execute(TreeListNode uiNode)
        {
            if ((object)_viewModelNode == uiNode.TreeList.GetDataRecordByNode(uiNode))
                _actionForProvidedNode(_viewModelNode, uiNode);
        }
    }
}
