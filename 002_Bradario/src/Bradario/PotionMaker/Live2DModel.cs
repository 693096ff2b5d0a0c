/*
 * Loads a Live2D model from a moc asset and textures, plays motions on it and draws it in
 * OnRenderObject. A static reference counter initializes the Live2D library when the first
 * component wakes and disposes it when the last is destroyed. Start builds the model and the
 * motion manager. In play mode, Update starts the queued motion or else the idle motion whenever
 * the current one finishes, then updates the model. PlayMotion interrupts at once and drops any
 * queued motion. QueueMotion waits for the current motion to end and can run a callback when it
 * starts.
 */
using Collections;
using UnityEngine;

namespace Bradario.PotionMaker
{
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    public sealed class Live2DModel : MonoBehaviour
    {
        public TextAsset moc;
        public Texture2D[] textures;

        private Transform cachedTransform;
        private live2d.Live2DModelUnity currentModel;
        private live2d.MotionQueueManager motionManager;
        private Matrix4x4 matrix;
        private live2d.Live2DMotion queuedMotion;
        private System.Action onQueuedMotionStart;
        private live2d.Live2DMotion idleMotion;
        private int layerMask;

        private static RuntimeReferenceCounter refCount = new RuntimeReferenceCounter();

        public live2d.Live2DMotion IdleMotion
        {
            get { return this.idleMotion; }
            set { this.idleMotion = value; }
        }

        public Texture2D[] Textures
        {
            get { return this.textures; }
            // Before Start this only stores the array, which Start then applies. Afterwards each
            // index is pushed to the model straight away.
            set
            {
                this.textures = value;
                if (this.currentModel != null)
                {
                    for (var i = 0; i < this.textures.Length; i++)
                    {
                        this.currentModel.setTexture(i, this.textures[i]);
                    }
                }
            }
        }

        public void PlayMotion(live2d.Live2DMotion motion)
        {
            if (this.motionManager != null)
            {
                this.motionManager.stopAllMotions();
                // Does nothing before Start has created the motion manager.
                this.motionManager.startMotion(motion, false);
                this.queuedMotion = null;
                this.onQueuedMotionStart = null;
            }
        }

        public void QueueMotion(live2d.Live2DMotion motion, System.Action onQueuedMotionStart = null)
        {
            this.queuedMotion = motion;
            this.onQueuedMotionStart = onQueuedMotionStart;
        }

        [Lifecycle]
        private void Awake()
        {
            refCount.Acquire();
        }

        [Lifecycle]
        private void OnDestroy()
        {
            this.currentModel = null;
            this.motionManager = null;
            refCount.Release();
        }

        [Lifecycle]
        private void Start()
        {
            this.cachedTransform = this.transform;
            this.currentModel = live2d.Live2DModelUnity.loadModel(this.moc.bytes);
            for (var i = 0; i < this.textures.Length; i++)
            {
                this.currentModel.setTexture(i, this.textures[i]);
            }

            var canvasWidth = this.currentModel.getCanvasWidth();
            // An orthographic projection spanning the canvas width on both axes with y flipped,
            // bottom at the width and top at 0. OnRenderObject combines it with the transform.
            this.matrix = Matrix4x4.Ortho(0f, canvasWidth, canvasWidth, 0f, -50f, 50f);
            // The bit for this object's layer, tested against each camera's culling mask.
            this.layerMask = 1 << this.gameObject.layer;
            this.motionManager = new live2d.MotionQueueManager();
        }

        [Lifecycle]
        private void Update()
        {
            if (this.cachedTransform == null || this.currentModel == null) { return; }

            // ExecuteInEditMode lets Update run in the editor, but motions advance only in play
            // mode.
            if (!Application.isPlaying) { return; }

            if (this.motionManager.isFinished())
            {
                var toPlay = this.queuedMotion;
                if (toPlay == null) { toPlay = this.IdleMotion; }

                // The callback fires only for a queued motion, never for the idle fallback.
                if (this.queuedMotion != null && this.onQueuedMotionStart != null) { this.onQueuedMotionStart(); }

                this.motionManager.startMotion(toPlay, false);
                this.queuedMotion = null;
                this.onQueuedMotionStart = null;
            }

            this.motionManager.updateParam(this.currentModel);
            this.currentModel.update();
        }

        [Lifecycle]
        private void OnRenderObject()
        {
            if (this.cachedTransform == null || this.currentModel == null) { return; }

            var currentCamera = Camera.current;
            // Cameras whose culling mask excludes this layer skip drawing.
            if ((currentCamera.cullingMask & this.layerMask) == 0) { return; }

            this.currentModel.setMatrix(this.cachedTransform.localToWorldMatrix * this.matrix);
            this.currentModel.draw();
        }

        public sealed class RuntimeReferenceCounter
        {
            private int count;

            public RuntimeReferenceCounter()
            {
                this.count = 0;
            }

            public void Acquire()
            {
                // The library is initialized on the 0 to 1 transition and disposed on 1 to 0, so
                // every Acquire needs a matching Release, as Awake and OnDestroy provide.
                if (this.count == 0)
                {
                    live2d.Live2D.init();
                }

                this.count++;
            }

            public void Release()
            {
                this.count--;
                if (this.count == 0)
                {
                    live2d.Live2D.dispose();
                }
            }
        }
    }
}
