/*
 * Shows one object at a time in a chosen screen rectangle, using a private camera that draws over
 * the existing picture. Objects are parented under a holder child placed a set distance along the
 * viewer's forward axis, and the holder spins a little each frame. Either BeginDisplay overload
 * ends any current display, takes the new object, resets its local pose and turns the camera on.
 * EndDisplay destroys the displayed object and turns the camera off. The Transform overload can
 * also end itself: Update polls its callback and ends the display once the callback returns true.
 */
using SeltaVel.Core.CSharp;
using UnityEngine;


namespace SeltaVel.Ui.ObjViewer
{
    public class ObjViewer : MonoBehaviour, IObjViewer
    {
        private Camera _viewingCamera;
        private Transform _objectHolder; 

        private Transform _objectToDisplay = null;
        private bool _currentlyDisplaying = false;
        /// <summary>
        /// The item behind the current display, kept so that showing the same item again does not
        /// rebuild it. It is null for displays started from a Transform.
        /// </summary>
        private IItemToDisplay _currentItem = null;

        public bool IsEmpty => null == _objectToDisplay;
        public float DistanceFromCamera
        {
            set
            {
                // Moves the holder value units along the viewer's local forward axis. For example,
                // the item overload with a largest dimension of 2 puts it 10 units out.
                _objectHolder.localPosition = Vector3.forward * value;
            }
        }

        //--------------------------------------------------------

        private System.Func<bool>   _fnDisplayFinished;
        private static IObjViewer   _me;

        public static IObjViewer GetSingleton()
        {
            return _me;
        }

        public GameObject GetDisplayedObject()
        {
            // Call this only while an object is displayed, because before the first BeginDisplay
            // _objectToDisplay is null.
            return _objectToDisplay.gameObject;
        }

        //--------------------------------------------------------

        private void Awake()
        {
            // The last instance to run Awake is the one GetSingleton returns.
            _me = this;
            _objectHolder = gameObject.EnsureChild("object holder").transform;
            _viewingCamera = gameObject.EnsureChildWithComponent<Camera>("camera");
            _viewingCamera.enabled = false;
            // Clearing only depth keeps what earlier cameras drew, so the object appears over it
            // inside the camera rect. Depth 2 makes this camera render after cameras with lower
            // depth.
            _viewingCamera.clearFlags = CameraClearFlags.Depth;
            _viewingCamera.fieldOfView = 30;
            _viewingCamera.allowHDR = false;
            _viewingCamera.depth = 2;
            _viewingCamera.farClipPlane = 50;
            _viewingCamera.nearClipPlane = 0.01f;

            // Moves the whole viewer far below the scene, so the holder and its object sit away
            // from scene geometry.
            transform.position = new Vector3(0, -10000, 0);
        }

        //--------------------------------------------------------

        void IObjViewer.BeginDisplay(IItemToDisplay item, Rect displayRectangle)
        {
            if (item == null)
            {
                return;
            }

            // The rect is applied before the same-item check, so calling again with the same item
            // can still move or resize the view.
            AssignCameraRect(displayRectangle);

            // The same item is already shown, so the existing render is kept and only the rect
            // changed.
            if (item == _currentItem)
            {
                return;
            }

            DistanceFromCamera = 5 * item.GetMaximumDimension();

            if (_currentlyDisplaying)
            {
                EndDisplay();
            }

            _currentItem = item;
            // Drops any callback left by a Transform display, so it cannot end this item's
            // display.
            _fnDisplayFinished = null;
            _objectToDisplay = item.BuildASimpleRender().transform;
            _objectToDisplay.parent = _objectHolder;
            _objectToDisplay.localPosition = Vector3.zero;
            _objectToDisplay.localRotation = Quaternion.identity;
            _viewingCamera.gameObject.SetActive(true);
            _viewingCamera.enabled = true;

            _currentlyDisplaying = true;
        }

        void IObjViewer.BeginDisplay(Transform objectToDisplay, Rect displayRectangle, System.Func<bool> fnDisplayFinished)
        {
            DistanceFromCamera = 5;
            _fnDisplayFinished = fnDisplayFinished;
            AssignCameraRect(displayRectangle);

            if (_currentlyDisplaying)
            {
                EndDisplay();
            }

            _currentItem = null;

            // When no object is given, an empty GameObject is displayed instead, so the holder
            // always gets a child for EndDisplay to destroy.
            if (objectToDisplay == null)
            {
                objectToDisplay = new GameObject().transform;
            }

            // The viewer takes ownership here: EndDisplay destroys this object, including one
            // passed in by the caller.
            _objectToDisplay = objectToDisplay;
            _objectToDisplay.parent = _objectHolder;
            _objectToDisplay.localPosition = Vector3.zero;
            _objectToDisplay.localRotation = Quaternion.identity;
            _viewingCamera.gameObject.SetActive(true);
            _viewingCamera.enabled = true;

            _currentlyDisplaying = true;
        }

        private void AssignCameraRect(Rect displayRectangle)
        {
            // Converts a rect in a 1280×800 top-left GUI space to normalised viewport space, which
            // has a bottom-left origin. For example, (640, 200, 320, 160) becomes x 0.5, width
            // 0.25, height 0.2, and y 1 − 0.25 − 0.2 = 0.55.
            displayRectangle.x /= 1280;
            displayRectangle.y /= 800;
            displayRectangle.y = 1 - displayRectangle.y;
            displayRectangle.width /= 1280;
            displayRectangle.height /= 800;
            displayRectangle.y -= displayRectangle.height;

            _viewingCamera.rect = displayRectangle;
        }

        private void Update()
        {
            if(_fnDisplayFinished != null)
            {
                // The callback is cleared before EndDisplay, so it is not called again on later
                // frames.
                if (_fnDisplayFinished())
                {
                    _fnDisplayFinished = null;
                    EndDisplay();
                }
            }

            if (_currentlyDisplaying)
            {
                // Turns the holder 0.5 degrees per frame about a vertical axis through its own
                // position, so the object spins in place at a rate that follows the frame rate.
                _objectHolder.RotateAround(_objectHolder.position, Vector3.up, 0.5f);
            }
        }

        public void EndDisplay()
        {
            if (_objectToDisplay != null)
            {
                Destroy(_objectToDisplay.gameObject);
            }

            _currentItem = null;
            _currentlyDisplaying = false;
            _viewingCamera.gameObject.SetActive(false);
            _viewingCamera.enabled = false;
        }
    }
}
