/*
 * Builds and scores a search tree of board actions in which levels alternate between the two
 * sides. Each PieceActionNode wraps one PieceAction, whose score is eScoreOwn minus eScoreOther.
 * AddChild flips isOwn and adds one to deepth, so turns alternate level by level. GetBestChild
 * takes the lowest score when isOwn is true and the highest otherwise, and FeedSelf, FeedBack and
 * UpdateBack copy a chosen child's two scores upward toward the root. PieceActionTree keeps a root
 * with a null action and starts its pruning and branch listing below that root.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ArmyChess;
using ToolsScp;

namespace AIScp
{
    //调查棋盘上某个棋子可能的行动(Move/Eat/Lay)
    /*行动分为几个层级，这里用tree的结构表示*/
    /*每一层级的行动，可以通过更新层级的值measurement
     * 来对其的收益进行评价*/
    public class PieceActionNode:System.IComparable<PieceActionNode>
    {
        public PieceActionNode parent;//父节点
        public List<PieceActionNode> children;//子节点
        public PieceAction pieceAction;//行动
        public bool isOwn;//是否是自己的回合
        public int deepth;//树深度
        public PieceActionNode(PieceActionNode _parent, PieceAction _pieceAction,bool _isOwn,int _deepth)
        {
            parent = _parent;
            pieceAction = _pieceAction;
            children = new List<PieceActionNode>();
            isOwn = _isOwn;
            deepth = _deepth;
        }
        /// <summary>
        /// Nodes are ordered by their actions' GetEScore, so every node being compared needs a
        /// non-null pieceAction; the tree root's action is null.
        /// </summary>
        public int CompareTo(PieceActionNode other)
        {
            return pieceAction.CompareTo(other.pieceAction);
        }
        public PieceActionNode AddChild(PieceAction _pieceAction)
        {
            // The child gets the opposite turn flag and one more level. For example, under a root
            // with isOwn false and deepth 0, a child gets true and 1, and a grandchild gets false
            // and 2.
            PieceActionNode newNode = new PieceActionNode(this, _pieceAction, !isOwn, deepth+1);
            children.Add(newNode);
            return newNode;
        }
        public void ClearChildren()
        {
            // The list is replaced instead of cleared, so a list reference taken earlier keeps its
            // nodes.
            if (children.Count > 0)
                children = new List<PieceActionNode>();
        }
        public PieceActionNode GetBestChild()
        {
            //如果是自己的回合，取最小值对应的节点，对方的回合取最大值对应的节点
            PieceActionNode bestChild = null;
            // The sentinel starts at the opposite extreme, so the first ordinary score replaces
            // it. With no children the result is null. Comparisons are strict, so among equal
            // scores the earliest child wins.
            float Measurement = isOwn ? float.MaxValue : float.MinValue;
            foreach (var child in children)
            {
                float childMeasurement = child.pieceAction.GetEScore();
                if (isOwn)
                {
                    if (childMeasurement < Measurement) { Measurement = childMeasurement; bestChild = child; }
                }
                else
                {
                    if (childMeasurement > Measurement) { Measurement = childMeasurement; bestChild = child; }
                }
            }
            return bestChild;
        }
        /// <summary>
        /// Runs n passes. Each pass scans the children not yet picked for the extreme score, in the
        /// same direction as GetBestChild. The result is therefore ordered best first, and ties go
        /// to the lower index. For example, with scores [3, -1, 5], isOwn true and n 2, the passes
        /// pick index 1 and then index 0.
        /// </summary>
        public List<PieceActionNode> GetBestChildren(int n)
        {
            // Only the keys matter here; they mark indices already taken, and the stored value is
            // a placeholder.
            Dictionary<int, int> childIds = new Dictionary<int, int>();
            List<int> childIdxs = new List<int>();

            // n is clamped to the child count, so asking for more returns every child in order; n
            // of zero or less returns an empty list.
            n = Mathf.Min(n, children.Count);
            for (int i = 0; i < n; i++)
            {
                float Measurement = isOwn ? float.MaxValue : float.MinValue;
                int bestIdx = -1;
                for (int j = 0; j < children.Count; j++)
                {
                    if (childIds.ContainsKey(j)) continue;
                    var child = children[j];
                    float childMeasurement = child.pieceAction.GetEScore();
                    if (isOwn)
                    {
                        if (childMeasurement < Measurement) { Measurement = childMeasurement; bestIdx = j; }
                    }
                    else
                    {
                        if (childMeasurement > Measurement) { Measurement = childMeasurement; bestIdx = j; }
                    }
                }
                // bestIdx stays -1 only when no remaining score beats the sentinel, and that pass
                // then adds nothing.
                if (bestIdx >= 0) { childIds[bestIdx] = 1;childIdxs.Add(bestIdx); }
            }
            List<PieceActionNode> bestChildren = new List<PieceActionNode>();
            foreach(var idx in  childIdxs)
            {
                bestChildren.Add(children[idx]);
            }
            return bestChildren;
        }
        //将所有的child更新到自己身上，要求不能是LeafNode
        public void FeedSelf()
        {
            // Nothing changes at the root or at a leaf. Otherwise both raw scores are overwritten,
            // not combined, by those of the best child.
            if (parent == null || this.IsLeaf()) return;
            var bestChild = this.GetBestChild();
            pieceAction.eScoreOwn = bestChild.pieceAction.eScoreOwn;
            pieceAction.eScoreOther = bestChild.pieceAction.eScoreOther;
        }
        //将FeedSelf的更新结果向上父节点传导（递归）
        public void FeedBack()
        {
            // A leaf only passes the call on. Each inner node on the way up re-selects its best
            // child, copies its scores and recurses. The call stops at the root, so the root's
            // null action is never written.
            if (parent == null) return;
            if (this.IsLeaf())
                parent.FeedBack();
            else
            {
                var bestChild = this.GetBestChild();
                pieceAction.eScoreOwn = bestChild.pieceAction.eScoreOwn;
                pieceAction.eScoreOther = bestChild.pieceAction.eScoreOther;
                parent.FeedBack();
            }
        }
        /// <summary>
        /// Unlike FeedBack, the child passed in is the source and is not re-selected, so a call
        /// from a leaf carries that leaf's scores straight up even if a sibling scores better. A
        /// null childNode falls back to GetBestChild.
        /// </summary>
        public void UpdateBack(PieceActionNode childNode = null)
        {
            if (parent == null) return;
            if (this.IsLeaf()) { parent.UpdateBack(this); }
            else
            {
                if (childNode == null) childNode = this.GetBestChild();
                pieceAction.eScoreOwn = childNode.pieceAction.eScoreOwn;
                pieceAction.eScoreOther = childNode.pieceAction.eScoreOther;
                parent.UpdateBack(this);
            }
        }
        public bool IsLeaf() { return children.Count <= 0; }
        public PieceActionNode GetBestLeaf()
        {
            //从一个树头面向叶节点最有利的行动
            var node = this;
            // Each step follows GetBestChild, so the path alternates between lowest and highest
            // picks as isOwn flips.
            while (!node.IsLeaf())
            {
                node = node.GetBestChild();
            }
            return node;
        }
        public IEnumerable<PieceActionNode> GetAllLeaves() {
            //从一个树头获取所有的叶节点
            Queue<PieceActionNode> q = new Queue<PieceActionNode>();
            // Breadth-first order, so leaves come out level by level. Called on a leaf, it yields
            // only that node. Enumeration is lazy, so tree changes made during it affect what is
            // yielded.
            q.Enqueue(this);
            while (q.Count>0)
            {
                var node = q.Dequeue();
                if (node.IsLeaf())
                {
                    yield return node;
                }
                else
                {
                    foreach(var child in node.children)
                    {
                        q.Enqueue(child);
                    }
                }
            }
        }
        public IEnumerable<List<PieceActionNode>> GetAllBranch()
        {
            foreach(var leafNode in this.GetAllLeaves())
            {
                List<PieceActionNode> nodeList = new List<PieceActionNode>();
                var node = leafNode;
                // The walk up stops before this node and the list is then reversed, so each list
                // runs from a child of this node down to a leaf. Called on a leaf, it yields one
                // empty list.
                while (node != this)
                {
                    nodeList.Add(node);
                    node = node.parent;
                }
                nodeList.Reverse();
                yield return nodeList;
            }
        }
        public List<PieceActionNode> GetBestBranch()
        {
            //从一个树头获取获取最优的branch
            List<PieceActionNode> bestBranch = new List<PieceActionNode>();
            var node = this;
            // Unlike GetAllBranch, this node is the list's first element.
            bestBranch.Add(node);
            while (!node.IsLeaf())
            {
                node = node.GetBestChild();
                bestBranch.Add(node);
            }
            return bestBranch;
        }
        public void PruneNode(int n = 1)
        {
            //对某个节点剪枝
            if (this.IsLeaf()) return;
            // The n best children are kept, and each of them is then cut to its single best child
            // at every deeper level, which leaves one line of play under each kept child.
            children = GetBestChildren(n);
            foreach(var child in children)
            {
                child.PruneNode(1);
            }
        }
        public bool IsReback()
        {
            //如果棋子在move环节产生的行动是反向的，就认为是反向行动
            List<PieceActionNode> bestBranch = GetBestBranch();
            // Index 0 is this node, so indices 2, 4 and so on are moves by the same side. The
            // check reports true if any of them ends where this node's move began. Only branches
            // of four or more nodes are checked. For example, a start move (3,1)->(4,1) followed
            // two levels down by (4,1)->(3,1) counts as going back.
            if (bestBranch.Count>=4 && bestBranch[0].pieceAction.id == PieceAction.ID.MOVE)
            {
                var startVector = bestBranch[0].pieceAction.move;
                // The float row and column are truncated to int before comparing.
                var startRowCol = new Vector2Int((int)startVector.x, (int)startVector.y);
                for(int i = 2; i < bestBranch.Count; i += 2)
                {
                    if (bestBranch[i].pieceAction.id == PieceAction.ID.MOVE)
                    {
                        var endVector = bestBranch[i].pieceAction.move;
                        var endRowCol = new Vector2Int((int)endVector.z, (int)endVector.w);
                        if (startRowCol.x == endRowCol.x && startRowCol.y == endRowCol.y)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
    public class PieceActionTree
    {
        public PieceActionNode nodeRoot;
        public PieceActionTree()
        {
            // The root has a null action and isOwn false, so first-level actions have isOwn true
            // and deepth 1.
            nodeRoot = new PieceActionNode(null, null, false, 0);
        }
        public void PruneTree(int n = 1)
        {
            // Pruning starts at each first-level child, so every root child is kept and each of
            // them keeps its n best children.
            foreach (var child in nodeRoot.children)
            {
                child.PruneNode(n);
            }
        }
        public IEnumerable<List<PieceActionNode>> GetAllBranch()
        {
            foreach (var leafNode in nodeRoot.GetAllLeaves())
            {
                List<PieceActionNode> nodeList = new List<PieceActionNode>();
                var node = leafNode;
                // Same walk as PieceActionNode.GetAllBranch, relative to nodeRoot, so the lists
                // never include the root.
                while (node != nodeRoot)
                {
                    nodeList.Add(node);
                    node = node.parent;
                }
                nodeList.Reverse();
                yield return nodeList;
            }
        }

    }
    //棋盘上的一步行动(翻棋、移动、移除), 同时记录搜索得到的分数
    public class PieceAction : System.IComparable<PieceAction>
    {
        public enum ID
        {
            NONE,//空步
            ROLL,//翻棋
            MOVE,//移动(含吃子)
            REMOVE,//移除(被吃的记录)
            ROLLANDCHANGE,//翻棋并变身
        }
        /// <summary>
        /// Kinds of a root action. CombinePieceAction takes them round-robin in this order,
        /// skipping NONE and TAIL: KILL leads and TAIL comes last.
        /// </summary>
        public enum ID2
        {
            NONE,
            KILL,//吃子
            PROTECT,//保护己方棋子
            ESCAPE,//逃离威胁
            ATTACK,//逼近对方棋子
            OCCUPY,//占领行营、大本营
            ROLL,//翻棋
            OTHER,//其他
            ABDICATE,//让出行营
            DRAW,//同归于尽
            DISCARD,//送子、重复(丢弃)
            TAIL,//劣势下的同归于尽
        }
        public ID id;
        public PieceScp.CAMP camp;
        public PieceScp.ROLE role;
        public PieceScp.STATUS status;
        public Vector4 move;//x,y为起点行列, z,w为终点行列
        public Vector2 roll;//翻棋的行列
        public Vector2 remove;//被移除棋子的行列
        public float eScoreOwn;//自己的分数
        public float eScoreOther;//对方的分数

        public float GetEScore()
        {
            // For example, own 5 and other 2 give 3.
            return eScoreOwn - eScoreOther;
        }
        //交换双方分数(PVS)
        public void ExchangeEScore()
        {
            // Swapping negates GetEScore: 5 and 2 become 2 and 5, which gives -3.
            float eScore = eScoreOwn;
            eScoreOwn = eScoreOther;
            eScoreOther = eScore;
        }
        public int CompareTo(PieceAction other)
        {
            return GetEScore().CompareTo(other.GetEScore());
        }
        //编码, 用于判断重复的行动
        //status不参与编码: 移动的总是正面棋子, 翻的总是背面棋子
        public string Encode()
        {
            // Fields are joined by underscores in a fixed order, with coordinates truncated to
            // int. Scores are left out, so actions with the same kind, piece and squares produce
            // the same key whatever their scores.
            return PieceScp.GetKey(id, camp, role, (int)move.x, (int)move.y, (int)move.z, (int)move.w,
                (int)roll.x, (int)roll.y, (int)remove.x, (int)remove.y);
        }
    }

}
