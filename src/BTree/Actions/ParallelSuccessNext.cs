/*
 * Ticks children in list order within a single tick and moves past each Success immediately. It
 * stops at the first child that is Running and resumes from that child on the next tick.
 * _dicStates records which children have started, so OnStateStart runs once per pass. Failure,
 * Return_Failure or a completed pass clears the progress. Null children are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using BTree;

namespace BTree.Actions
{
    /// <summary>
    /// 帧同步模式
    /// </summary>
    public class ParallelSuccessNext : ITreeElement
    {
        //从此处开始执行计算
        protected int _iStart         = 0;

        //已经成功的计算
        protected Dictionary<BTreeState, bool> _dicStates = new Dictionary<BTreeState, bool>();

        public ParallelSuccessNext(string actionName)
            : base(actionName, EActionNodeType.Parallel)
        { 
            
        }

        public ParallelSuccessNext(string actionName, params BTreeState[] states)
            : base(actionName, EActionNodeType.Parallel, states)
        { }



        public override BRunStatus Tick()
        {
            BRunStatus ret = BRunStatus.None;

            //从上次中断的地方开始执行
            for(int i = _iStart; i < StatesList.Count; ++i )
            {
                BTreeState state = StatesList[i];

                if(state == null)
                {
                    continue;
                }

                //对于同一个队列只执行一次初始化
                if( _dicStates.ContainsKey(state) == false )
                {
                    _dicStates.Add(state, false);
                    state.OnStateStart();
                }

                ret = state.Tick();
                if( ret == BRunStatus.Success )
                {
                    // The value is set to true, but only the dictionary's count is checked below.
                    _dicStates[state] = true;
                }
                else if( ret == BRunStatus.Failure )
                {
                    break;
                }
                else if( ret == BRunStatus.Return_Failure )
                {
                    break;
                }
                else if( ret == BRunStatus.Running )
                {
                    _iStart = i;
                    break;
                }
            }

            //重置进度
            if (ret == BRunStatus.Failure || ret == BRunStatus.Return_Failure)
            {
                _iStart = 0;
                _dicStates.Clear();
            }

            //如果全部动作都结束
            if(ret == BRunStatus.Success && StatesList.Count == _dicStates.Count)
            {
                _iStart = 0;
                _dicStates.Clear();
            }

            return ret;
        }

        public override void Reset()
        {
            base.Reset();

            _iStart = 0;
            // Clears resume position and started children so the next Tick begins a fresh pass.
            _dicStates.Clear();

        }


    }

}
