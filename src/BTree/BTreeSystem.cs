using UnityEngine;

namespace BTree
{
    /// <summary>
    /// Runs a tree from its root: SendTick, called every frame, ticks the root once each time the
    /// interval has passed.
    /// </summary>
    public class BTreeSystem
    {
        private readonly ITreeElement _pRoot;
        private readonly float _fInterval;
        private float _fElapsed;

        public BTreeSystem(ITreeElement root, float interval)
        {
            _pRoot = root;
            _fInterval = interval;
        }

        public BRunStatus SendTick()
        {
            if (_pRoot == null) return BRunStatus.Failure;

            _fElapsed += Time.deltaTime;
            if (_fElapsed < _fInterval) return BRunStatus.Running;
            _fElapsed = 0f;

            return _pRoot.Tick();
        }

        public void Reset()
        {
            _fElapsed = 0f;
            if (_pRoot != null) _pRoot.Reset();
        }
    }
}
