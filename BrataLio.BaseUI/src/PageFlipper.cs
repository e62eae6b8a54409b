/*
 * Displays an IList as horizontally swipeable pages using three ContentControl slots that rotate
 * as a ring, plus a separate ContentControl that takes over the selected page while it is zoomed
 * and panned. Drags move the slots, and when a drag ends, a change of SelectedIndex runs through
 * OnSelectedIndexChanged: a step of exactly one slides the ring through SelectNextItem or
 * SelectPrevItem, and any other change rebuilds all slots through SetContents. Pinch, tap and
 * double tap drive the zoom layer through StartScaling and ResetScalingAnimation, while the four
 * UpdateXxxMaxTranslate methods compute how far the zoomed content may be panned. Shared flags
 * such as animationStarted, _isTranslating and IsScaled keep drags, pinches and slides from
 * running over one another. No slot is filled until the template is applied, the control is loaded
 * and it has a width.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections;
using System.Windows.Media.Animation;
using System;
using Microsoft.Phone.Controls;
using System.Windows.Input;

namespace BrataLio.BaseUI
{
    /// <summary>
    /// Template parts are looked up by name in OnApplyTemplate. The roles of the three slots
    /// (previous, current, next) are not fixed; they follow _selectedContentControl.
    /// </summary>
    public class PageFlipper : Control
    {
        #region Parts
        /// <summary>
        /// The three page slots. The centered one is tracked by _selectedContentControl, the slot
        /// to its left holds the previous item and the slot to its right holds the next, and these
        /// roles shift by one with each page turn.
        /// </summary>
        ContentControl PART_Content1;
        ContentControl PART_Content2;
        ContentControl PART_Content3;
        /// <summary>
        /// Overlay that shows the selected item while zoomed. StartScaling fades it in and the
        /// selected slot out, and a full ResetScalingAnimation fades them back.
        /// </summary>
        ContentControl PART_ScaleContent;

        ScrollViewer PART_ScrollViewer;
        Border PART_Border;
        #endregion Parts

        #region Private Memebers
        /// <summary>
        /// The slot currently at position 0. It is null until SetContents runs with all its
        /// conditions met, and ResetContent sets it back to null; while it is null,
        /// ResetTranslateValue and SelectNextItem move nothing.
        /// </summary>
        ContentControl _selectedContentControl;

        /// <summary>
        /// Horizontal offsets of the three slots. TranslateItem sets each to -(width + margin), 0
        /// or width + margin.
        /// </summary>
        TranslateTransform _translateTransform1;
        TranslateTransform _translateTransform2;
        TranslateTransform _translateTransform3;
        /// <summary>
        /// Despite the name, this and _selectedScaleTransform are attached to PART_ScaleContent,
        /// not to the selected slot; they carry the zoom's pan and scale.
        /// </summary>
        TranslateTransform _selectedTranslateTransform;

        ScaleTransform _scaleTransform1;
        ScaleTransform _scaleTransform2;
        ScaleTransform _scaleTransform3;
        ScaleTransform _selectedScaleTransform;

        /// <summary>
        /// ScaleX of the zoom layer when a pinch or tap starts. PinchDeltaHandler multiplies it by
        /// the pinch's distance ratio.
        /// </summary>
        double initialScale = 0;
        /// <summary>
        /// Gap in pixels between neighbouring slots, added beyond the control's width when a slot
        /// is placed off to the side.
        /// </summary>
        double _itemMargin = 10;
        /// <summary>
        /// Horizontal drag distance in pixels that turns a page when the flick is not fast enough
        /// on its own.
        /// </summary>
        double _swipeThreshold = 100;
        /// <summary>
        /// Upper zoom limit. A pinch may overshoot it up to _maxScale + 1 before
        /// PinchCompletedHandler animates back to it.
        /// </summary>
        double _maxScale = 3;
        bool _isLoaded;
        /// <summary>
        /// When false, TranslateItem places slots instantly instead of animating them.
        /// OnSelectedIndexChanged sets it to true after each change, and ResetContent and a size
        /// change clear it.
        /// </summary>
        bool _animateTransition;
        /// <summary>
        /// Sum of HorizontalChange since the current drag started. DragCompletedHandler compares it
        /// with _swipeThreshold.
        /// </summary>
        double _dragHorizontal;
        /// <summary>
        /// True while a slide storyboard from SelectNextItem, SelectPrevItem or ResetTranslateValue
        /// is running. Drag deltas, drag completion and taps are ignored while it is set.
        /// </summary>
        bool animationStarted;
        Point _scalTransformOrigin = new Point(0.5, 0.5);
        /// <summary>
        /// True from DragStarted to DragCompleted. Pinch starts and taps are refused while it is
        /// set.
        /// </summary>
        bool _isTranslating;
        #endregion Private Memebers

        #region Path params
        /// <summary>
        /// Pan limits for the zoom layer, stored as distances from zero: X may range from
        /// -_leftMaxTranslateX to _rightMaxTranslateX, and Y from -_topMaxTranslateY to
        /// _bottomMaxTranslateY. They are recomputed at each drag start and in
        /// ResetScalingAnimation.
        /// </summary>
        double _leftMaxTranslateX;
        double _topMaxTranslateY;
        double _rightMaxTranslateX;
        double _bottomMaxTranslateY;
        #endregion

        #region Constructor
        /// <summary>
        /// Uses the default style keyed to this type. Filling the slots waits for Loaded, because
        /// SetContents needs _isLoaded and a non-zero width.
        /// </summary>
        public PageFlipper()
        {
            DefaultStyleKey = typeof(PageFlipper);
            Loaded += PageFlipper_Loaded;
        }
        #endregion Constructor

        /// <summary>
        /// These are plain public delegate fields rather than events, so += adds a handler and =
        /// replaces all of them. Both are invoked with a null sender and null args:
        /// SelectionChanged after a slide finishes, and OnSartScaling from the IsScaled setter.
        /// </summary>
        public EventHandler<EventArgs> SelectionChanged;
        public EventHandler<EventArgs> OnSartScaling;


        /// <summary>
        /// IndexOf gives -1 for an item that is not in the list, and OnSelectedIndexChanged then
        /// clears the slots. SetContents, if the control is loaded and sized, then corrects the
        /// index to 0, so the first item is shown.
        /// </summary>
        private void SetSelectedIndexFromItem(object item)
        {
            if (Collection != null && Collection.Count > 0)
            {
                SelectedIndex = Collection.IndexOf(item);
                SetContents();
            }
        }

        #region User API

        #region DP's

        /// <summary>
        /// Defaults to -1, meaning no selection. A change of exactly +1 or -1 animates one slide;
        /// any other change, including the first change away from -1, rebuilds the slots.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(
                "SelectedIndex", typeof(int), typeof(PageFlipper),
               new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectedIndexChanged)));


        public static readonly DependencyProperty Content2Property = DependencyProperty.Register(
                "Content2", typeof(object), typeof(PageFlipper), new PropertyMetadata(null));

        public static readonly DependencyProperty CollectionProperty = DependencyProperty.Register(
                "Collection", typeof(IList), typeof(PageFlipper),
                new PropertyMetadata(null, new PropertyChangedCallback(OnCollectionChanged)));


        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register(
            "ItemTemplate", typeof(DataTemplate), typeof(PageFlipper), new PropertyMetadata(null));


        public static readonly DependencyProperty ScaleItemTemplateProperty = DependencyProperty.Register(
            "ScaleItemTemplate", typeof(DataTemplate), typeof(PageFlipper), new PropertyMetadata(null));


        /// <summary>
        /// When true, drags move all three slots so the neighbours slide into view. When false, a
        /// drag moves only the zoom layer's pan.
        /// </summary>
        public static readonly DependencyProperty ShowNextItemPreviewProperty = DependencyProperty.Register(
            "ShowNextItemPreview", typeof(bool), typeof(PageFlipper), new PropertyMetadata(true));


        /// <summary>
        /// Changing it attaches or detaches the pinch, tap and double-tap handlers through
        /// OnEnableScalingChanged.
        /// </summary>
        public static readonly DependencyProperty EnableScalingProperty = DependencyProperty.Register(
            "EnableScaling", typeof(bool), typeof(PageFlipper), new PropertyMetadata(false, new PropertyChangedCallback(OnEnableScalingChanged)));

        /// <summary>
        /// Lets a single tap enter zoom mode and a double tap leave it. It also changes how
        /// PinchCompletedHandler treats a pinch that ends near scale 1.
        /// </summary>
        public static readonly DependencyProperty EnableTapScalingProperty = DependencyProperty.Register(
            "EnableTapScaling", typeof(bool), typeof(PageFlipper), new PropertyMetadata(true));


        /// <summary>
        /// True while PART_ScaleContent stands in for the selected slot. Drags then pan the content
        /// instead of turning pages.
        /// </summary>
        public static readonly DependencyProperty IsScaledProperty = DependencyProperty.Register(
            "IsScaled", typeof(bool), typeof(PageFlipper), new PropertyMetadata(false));


        /// <summary>
        /// Allows stepping past the last item to the first and back, and shows the wrapped
        /// neighbours in the side slots. It also slows every horizontal drag in DragDeltaHandler.
        /// </summary>
        public static readonly DependencyProperty EnableRepeatingProperty = DependencyProperty.Register(
            "EnableRepeating", typeof(bool), typeof(PageFlipper), new PropertyMetadata(false));
        #endregion

        #region Properties

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public IList Collection
        {
            get { return (IList)GetValue(CollectionProperty); }
            set { SetValue(CollectionProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public DataTemplate ScaleItemTemplate
        {
            get { return (DataTemplate)GetValue(ScaleItemTemplateProperty); }
            set { SetValue(ScaleItemTemplateProperty, value); }
        }

        public bool ShowNextItemPreview
        {
            get { return (bool)GetValue(ShowNextItemPreviewProperty); }
            set { SetValue(ShowNextItemPreviewProperty, value); }
        }

        public bool EnableScaling
        {
            get { return (bool)GetValue(EnableScalingProperty); }
            set { SetValue(EnableScalingProperty, value); }
        }

        public bool EnableTapScaling
        {
            get { return (bool)GetValue(EnableTapScalingProperty); }
            set { SetValue(EnableTapScalingProperty, value); }
        }

        public bool IsScaled
        {
            get { return (bool)GetValue(IsScaledProperty); }
            set
            {
                // OnSartScaling fires whenever the value is false before the assignment, so it
                // also fires when false is assigned again. Only this wrapper raises it: a SetValue
                // on IsScaledProperty, as a binding performs, skips the event.
                if (!IsScaled && (OnSartScaling != null))
                {
                    OnSartScaling(null, null);
                }
                SetValue(IsScaledProperty, value);
            }
        }

        public bool EnableRepeating
        {
            get { return (bool)GetValue(EnableRepeatingProperty); }
            set { SetValue(EnableRepeatingProperty, value); }
        }

        #endregion

        #endregion User API

        #region Private Methods

        /// <summary>
        /// Computes how far the zoom layer may move left: W*(1-ox)*(s-1) minus half the gap between
        /// the border and the content, where W is the content width, ox is the transform origin's X
        /// and s is the scale. Example: with W and the border both 480, ox 0.5 and s 2, the result
        /// is 480*0.5*1 - 0 = 240, so X may reach -240. Without the zoom layer or its transform the
        /// limit is 0.
        /// </summary>
        private void UpdateLeftMaxTranslateX()
        {
            if (PART_ScaleContent != null && _selectedScaleTransform != null)
            {
                if ((PART_ScaleContent.ActualWidth * _selectedScaleTransform.ScaleX) >= PART_Border.ActualWidth)
                {
                    _leftMaxTranslateX = (PART_ScaleContent.ActualWidth * (1 - PART_ScaleContent.RenderTransformOrigin.X) * (_selectedScaleTransform.ScaleX - 1) - (PART_Border.ActualWidth - PART_ScaleContent.ActualWidth) / 2);
                }
                else
                {
                    // When the scaled content is narrower than the border, the second term becomes
                    // half the growth caused by scaling. Example: W 400, border 480, ox 0.5, s 1.1
                    // gives 400*0.5*0.1 - (440 - 400)/2 = 20 - 20 = 0, so a centered zoom that
                    // still fits cannot be panned.
                    _leftMaxTranslateX = (PART_ScaleContent.ActualWidth * (1 - PART_ScaleContent.RenderTransformOrigin.X) * (_selectedScaleTransform.ScaleX - 1) - (PART_ScaleContent.ActualWidth * _selectedScaleTransform.ScaleX - PART_ScaleContent.ActualWidth) / 2);
                }
            }
            else
            {
                _leftMaxTranslateX = 0;
            }
        }

        /// <summary>
        /// Vertical counterpart of UpdateLeftMaxTranslateX: how far the zoom layer may move up,
        /// computed from heights and the origin's Y.
        /// </summary>
        private void UpdateTopMaxTranslateY()
        {
            if (PART_ScaleContent != null && _selectedScaleTransform != null)
            {
                if ((PART_ScaleContent.ActualHeight * _selectedScaleTransform.ScaleY) >= PART_Border.ActualHeight)
                {
                    _topMaxTranslateY = (PART_ScaleContent.ActualHeight * (1 - PART_ScaleContent.RenderTransformOrigin.Y) * (_selectedScaleTransform.ScaleY - 1) - (PART_Border.ActualHeight - PART_ScaleContent.ActualHeight) / 2);
                }
                else
                {
                    _topMaxTranslateY = (PART_ScaleContent.ActualHeight * (1 - PART_ScaleContent.RenderTransformOrigin.Y) * (_selectedScaleTransform.ScaleY - 1) - (PART_ScaleContent.ActualHeight * _selectedScaleTransform.ScaleY - PART_ScaleContent.ActualHeight) / 2);
                }
            }
            else
            {
                _topMaxTranslateY = 0;
            }
        }

        /// <summary>
        /// Computes how far the zoom layer may move right. It mirrors the left limit but uses ox
        /// instead of 1-ox, because the left side overhangs the unscaled box by ox*(s-1)*W. With ox
        /// 0.5 both limits are equal, and a pinch centered left of the middle gives a smaller right
        /// limit.
        /// </summary>
        private void UpdateRightMaxTranslateX()
        {
            if (PART_ScaleContent != null && _selectedScaleTransform != null)
            {
                if ((PART_ScaleContent.ActualWidth * _selectedScaleTransform.ScaleX) >= PART_Border.ActualWidth)
                {
                    _rightMaxTranslateX = ((PART_ScaleContent.RenderTransformOrigin.X) * (_selectedScaleTransform.ScaleX - 1) * PART_ScaleContent.ActualWidth - (PART_Border.ActualWidth - PART_ScaleContent.ActualWidth) / 2);
                }
                else
                {
                    _rightMaxTranslateX = ((PART_ScaleContent.RenderTransformOrigin.X) * (_selectedScaleTransform.ScaleX - 1) * PART_ScaleContent.ActualWidth - (PART_ScaleContent.ActualWidth * _selectedScaleTransform.ScaleX - PART_ScaleContent.ActualWidth) / 2);
                }
            }
            else
            {
                _rightMaxTranslateX = 0;
            }
        }

        /// <summary>
        /// Vertical counterpart of UpdateRightMaxTranslateX: how far the zoom layer may move down.
        /// </summary>
        private void UpdateBottomMaxTranslateY()
        {
            if (PART_ScaleContent != null && _selectedScaleTransform != null)
            {
                if ((PART_ScaleContent.ActualHeight * _selectedScaleTransform.ScaleY) >= PART_Border.ActualHeight)
                {
                    _bottomMaxTranslateY = ((PART_ScaleContent.RenderTransformOrigin.Y) * (_selectedScaleTransform.ScaleY - 1) * PART_ScaleContent.ActualHeight - (PART_Border.ActualHeight - PART_ScaleContent.ActualHeight) / 2);
                }
                else
                {
                    _bottomMaxTranslateY = ((PART_ScaleContent.RenderTransformOrigin.Y) * (_selectedScaleTransform.ScaleY - 1) * PART_ScaleContent.ActualHeight - (PART_ScaleContent.ActualHeight * _selectedScaleTransform.ScaleY - PART_ScaleContent.ActualHeight) / 2);
                }
            }
            else
            {
                _bottomMaxTranslateY = 0;
            }
        }

        /// <summary>
        /// Looks up the template parts, getting null for any part that is missing, and builds new
        /// transforms on each call. The slots are filled here only if Loaded has already set
        /// _isLoaded; before that, SetContents returns early.
        /// </summary>
        public override void OnApplyTemplate()
        {
            PART_Content1 = GetTemplateChild("PART_Content1") as ContentControl;
            PART_Content2 = GetTemplateChild("PART_Content2") as ContentControl;
            PART_Content3 = GetTemplateChild("PART_Content3") as ContentControl;
            PART_ScaleContent = GetTemplateChild("PART_ScaleContent") as ContentControl;
            PART_ScrollViewer = GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
            PART_Border = GetTemplateChild("PART_Border") as Border;

            _translateTransform1 = new TranslateTransform();
            _translateTransform2 = new TranslateTransform();
            _translateTransform3 = new TranslateTransform();

            _scaleTransform1 = new ScaleTransform();
            _scaleTransform2 = new ScaleTransform();
            _scaleTransform3 = new ScaleTransform();

            _selectedScaleTransform = new ScaleTransform();
            _selectedTranslateTransform = new TranslateTransform();
            if (PART_Content1 != null)
            {
                // Each slot translates first and then scales.
                TransformGroup transformGroup = new TransformGroup();
                transformGroup.Children.Add(_translateTransform1);
                transformGroup.Children.Add(_scaleTransform1);
                PART_Content1.RenderTransform = transformGroup;
            }

            if (PART_Content2 != null)
            {
                TransformGroup transformGroup = new TransformGroup();
                transformGroup.Children.Add(_translateTransform2);
                transformGroup.Children.Add(_scaleTransform2);
                PART_Content2.RenderTransform = transformGroup;
            }

            if (PART_Content3 != null)
            {
                TransformGroup transformGroup = new TransformGroup();
                transformGroup.Children.Add(_translateTransform3);
                transformGroup.Children.Add(_scaleTransform3);
                PART_Content3.RenderTransform = transformGroup;
            }

            if (PART_ScaleContent != null)
            {
                // The zoom layer scales first and then translates. TransformGroup applies its
                // children in order, so the pan is in screen pixels and is not multiplied by the
                // zoom.
                TransformGroup transformGroup = new TransformGroup();
                transformGroup.Children.Add(_selectedScaleTransform);
                transformGroup.Children.Add(_selectedTranslateTransform);
                PART_ScaleContent.RenderTransform = transformGroup;
                // The zoom is about the center until StartScaling moves the origin to the pinch
                // point.
                PART_ScaleContent.RenderTransformOrigin = new Point(0.5, 0.5);
            }

            // Fills the slots if Loaded has already run, then attaches the scaling gestures
            // according to EnableScaling.
            SetContents();
            EnableContentScaling();
            // Drags turn the pages (and pan a zoomed one) whatever EnableScaling is; only the
            // scaling gestures (pinch, tap, double tap) follow it.
            GestureListener gestures = GestureService.GetGestureListener(this);
            gestures.DragStarted += DragStartedHandler;
            gestures.DragDelta += DragDeltaHandler;
            gestures.DragCompleted += DragCompletedHandler;

            this.ManipulationStarted += new EventHandler<ManipulationStartedEventArgs>(PageFlipper_ManipulationStarted);

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Complete() ends the manipulation at once when the control has no width and no items. In
        /// every other case the manipulation proceeds untouched.
        /// </summary>
        void PageFlipper_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            if (this.ActualWidth == 0)
            {
                if (Collection == null || Collection.Count == 0)
                {
                    e.Complete();
                    return;
                }
            }
        }

        private void EnableContentScaling()
        {
            // OnApplyTemplate and EnableScaling both attach; detaching first keeps one of each.
            // The scaling gestures are attached only while EnableScaling is on.
            DissableContentScaling();
            if (!EnableScaling)
                return;
            GestureListener gestureListener = GestureService.GetGestureListener(this);
            gestureListener.PinchStarted += PinchStartedHandler;
            gestureListener.PinchDelta += PinchDeltaHandler;
            gestureListener.PinchCompleted += PinchCompletedHandler;
            gestureListener.DoubleTap += DoubleTapHandler;
            gestureListener.Tap += GestureListener_Tap;
        }

        /// <summary>
        /// A single tap enters zoom mode, centered and without changing the scale. It does so only
        /// when no drag, zoom or slide is in progress.
        /// </summary>
        private void GestureListener_Tap(object sender, GestureEventArgs e)
        {
            if (!_isTranslating && !this.IsScaled && !animationStarted)
            {
                if (EnableTapScaling)
                    StartScaling(new Point(0.5, 0.5));
            }
        }

        /// <summary>
        /// Removing a handler that is not attached leaves the handler list unchanged, so this can
        /// run before any handler has been added.
        /// </summary>
        private void DissableContentScaling()
        {
            GestureListener gestureListener = GestureService.GetGestureListener(this);
            gestureListener.PinchStarted -= PinchStartedHandler;
            gestureListener.PinchDelta -= PinchDeltaHandler;
            gestureListener.PinchCompleted -= PinchCompletedHandler;
            gestureListener.DoubleTap -= DoubleTapHandler;
            gestureListener.Tap -= GestureListener_Tap;
        }

        /// <summary>
        /// Marks the control as loaded so SetContents can proceed, then sizes the zoom layer to the
        /// scroll viewer's current size. PageFlipper_SizeChanged does not resize the zoom layer
        /// later.
        /// </summary>
        private void PageFlipper_Loaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;
            SetContents();
            SizeChanged += new SizeChangedEventHandler(PageFlipper_SizeChanged);
            if (PART_ScrollViewer != null && PART_ScaleContent != null)
            {
                PART_ScaleContent.Height = PART_ScrollViewer.ActualHeight;
                PART_ScaleContent.Width = PART_ScrollViewer.ActualWidth;
            }
            Unloaded += new RoutedEventHandler(PageFlipper_Unloaded);
        }


        /// <summary>
        /// Detaches itself and clears the slots. Loaded attaches this handler again if the control
        /// returns to the tree.
        /// </summary>
        void PageFlipper_Unloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= new RoutedEventHandler(PageFlipper_Unloaded);
            _isLoaded = false;
            ResetContent();
        }

        /// <summary>
        /// Slot offsets depend on ActualWidth, so the slots are placed again at once. With
        /// _animateTransition false they jump instead of sliding, and the flag stays false until
        /// OnSelectedIndexChanged finishes a change, so the first page turn or snap-back after a
        /// resize also jumps.
        /// </summary>
        void PageFlipper_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _animateTransition = false;
            if (_selectedContentControl == null)
            {
                SetContents();
            }
            else
            {
                ResetTranslateValue();
            }
            // A zoom is brought back to scale 1 while staying in zoom mode. The animation takes
            // 300 ms plus the extra 300 ms that ResetScalingAnimation adds.
            if (IsScaled)
            {
                ResetScalingAnimation(new Duration(TimeSpan.FromMilliseconds(300)), 1, false);
            }
        }

        /// <summary>
        /// Refreshes the pan limits so that DragDeltaHandler clamps against the current scale and
        /// origin.
        /// </summary>
        private void DragStartedHandler(object sender, DragStartedGestureEventArgs e)
        {
            _dragHorizontal = 0;
            _isTranslating = true;
            UpdateTopMaxTranslateY();
            UpdateBottomMaxTranslateY();
            UpdateRightMaxTranslateX();
            UpdateLeftMaxTranslateX();
        }

        private void DragCompletedHandler(object sender, Microsoft.Phone.Controls.DragCompletedGestureEventArgs e)
        {
            _isTranslating = false;
            if (animationStarted)
            {
                return;
            }

            // In zoom mode a drag ends by easing the pan back inside the limits at the current
            // scale, and pages do not turn.
            if (_selectedScaleTransform != null && IsScaled)
            {
                ResetScalingAnimation(new Duration(TimeSpan.FromMilliseconds(300)), _selectedScaleTransform.ScaleX, false);
            }
            else if (e.Direction == Orientation.Horizontal)
            {
                // A positive drag means the finger moved right, which selects the previous item.
                // The threshold is a drag of at least _swipeThreshold pixels, or a horizontal
                // velocity greater than the control's width. Without EnableRepeating, a step that
                // would wrap around snaps back instead, and so does a step that stays on the same
                // item (a single item).
                if (_dragHorizontal >= _swipeThreshold || e.HorizontalVelocity > ActualWidth)
                {
                    // Example: with 5 items at index 0 and no repeating, GetPreviousIndex gives 4,
                    // which is not below 0, so the slots snap back.
                    int selectedIndex = GetPreviousIndex(SelectedIndex);
                    if (selectedIndex != SelectedIndex && (EnableRepeating || selectedIndex < SelectedIndex))
                        SelectedIndex = selectedIndex;
                    else
                        ResetTranslateValue();
                }
                else if (_dragHorizontal <= -_swipeThreshold || e.HorizontalVelocity < -ActualWidth)
                {
                    int selectedIndex = GetNextIndex(SelectedIndex);
                    // Example: with 5 items at index 4, GetNextIndex gives 0. With EnableRepeating
                    // the index becomes 0, a change of -4 that OnSelectedIndexChanged handles by
                    // rebuilding rather than by a slide.
                    if (selectedIndex != SelectedIndex && (EnableRepeating || selectedIndex > SelectedIndex))
                        SelectedIndex = GetNextIndex(SelectedIndex);
                    else
                        ResetTranslateValue();
                }
                else
                {
                    ResetTranslateValue();
                }

                // Only horizontal drags are marked handled; vertical ones pass on.
                e.Handled = true;
            }
        }

        private void DragDeltaHandler(object sender, Microsoft.Phone.Controls.DragDeltaGestureEventArgs e)
        {
            if (animationStarted)
            {
                return;
            }

            if (_selectedScaleTransform != null && IsScaled)
            {
                // Each axis is checked on its own. A delta is dropped if it would push the pan
                // more than 100 pixels past a limit, and DragCompletedHandler eases any overshoot
                // back. Example: with a left limit of 240 and X at -330, a change of -20 would
                // reach -350, which is below -340, so it is dropped.
                double value = 100;
                if (!(_selectedTranslateTransform.X + e.HorizontalChange < (-_leftMaxTranslateX - value)) && !(_selectedTranslateTransform.X + e.HorizontalChange > (_rightMaxTranslateX + value)))
                {
                    _selectedTranslateTransform.X += e.HorizontalChange;
                }
                if (!(_selectedTranslateTransform.Y + e.VerticalChange < -_topMaxTranslateY - value) && !(_selectedTranslateTransform.Y + e.VerticalChange > (_bottomMaxTranslateY + value)))
                {
                    _selectedTranslateTransform.Y += e.VerticalChange;
                }
            }
            else if (e.Direction == Orientation.Horizontal)
            {
                _dragHorizontal += e.HorizontalChange;
                double value = e.HorizontalChange;

                // && binds tighter than ||, so the quarter-speed resistance applies past a quarter
                // of the width at the first or last item, and on every horizontal drag when
                // EnableRepeating is on. Example: at the last item on a control 480 wide, once the
                // drag passes 120 pixels, a 20-pixel move shifts the slots by 5.
                if (Math.Abs(_dragHorizontal) > (this.ActualWidth / 4) && (SelectedIndex == Collection.Count - 1 || SelectedIndex == 0) || EnableRepeating)
                    value = e.HorizontalChange / 4; //Lock the Scroll 

                if (ShowNextItemPreview)
                {
                    _translateTransform1.X += value;
                    _translateTransform2.X += value;
                    _translateTransform3.X += value;
                }
                else
                {
                    // Without previews, the full drag moves the zoom layer's pan instead of the
                    // slots.
                    _selectedTranslateTransform.X += e.HorizontalChange;
                }
            }
        }

        /// <summary>
        /// Refused during a drag. The midpoint of the two touches, divided by the control's size,
        /// becomes the zoom origin. Example: touches at (100,200) and (300,400) on a 480 by 800
        /// control meet at (200,300), giving the origin (0.417, 0.375).
        /// </summary>
        private void PinchStartedHandler(object sender, PinchStartedGestureEventArgs e)
        {
            if (_isTranslating)
            {
                e.Handled = true;
                return;
            }
            Point point1 = e.GetPosition(this, 0);
            Point point2 = e.GetPosition(this, 1);
            Point point = new Point((point1.X + point2.X) / 2, (point1.Y + point2.Y) / 2);
            point = StartScaling(new Point(point.X / ActualWidth, point.Y / ActualHeight));
        }

        /// <summary>
        /// Records the current scale as the base for PinchDeltaHandler, cross-fades over 100 ms
        /// from the selected slot to the zoom layer, and sets IsScaled. The scale itself is not
        /// changed here, so a tap shows the zoom layer at its current scale.
        /// </summary>
        private Point StartScaling(Point transformOrigin)
        {
            PART_ScaleContent.RenderTransformOrigin = transformOrigin;
            initialScale = _selectedScaleTransform.ScaleX;

            //Need to fade out _selectedContentControl and put js some other content that will show the correct scaled item. 
            Storyboard sb = new Storyboard();
            DoubleAnimation scaleContentFade = new DoubleAnimation();
            Storyboard.SetTarget(scaleContentFade, PART_ScaleContent);
            Storyboard.SetTargetProperty(scaleContentFade, new PropertyPath(ContentControl.OpacityProperty));
            scaleContentFade.To = 1.0;
            scaleContentFade.Duration = new Duration(TimeSpan.FromMilliseconds(100));
            sb.Children.Add(scaleContentFade);
            DoubleAnimation selectedContentFade = new DoubleAnimation();
            Storyboard.SetTarget(selectedContentFade, _selectedContentControl);
            Storyboard.SetTargetProperty(selectedContentFade, new PropertyPath(ContentControl.OpacityProperty));
            selectedContentFade.To = 0.0;
            selectedContentFade.Duration = new Duration(TimeSpan.FromMilliseconds(100));
            sb.Children.Add(selectedContentFade);
            sb.Begin();
            IsScaled = true;
            return transformOrigin;
        }

        /// <summary>
        /// The target scale is initialScale times the pinch's distance ratio. Inside (1, _maxScale]
        /// the target is applied directly; inside (0.5, _maxScale + 1] the scale moves only a tenth
        /// of the way toward it, which gives resistance; outside both ranges the update is dropped.
        /// </summary>
        private void PinchDeltaHandler(object sender, PinchGestureEventArgs e)
        {
            if (initialScale * e.DistanceRatio > 1 && (initialScale * e.DistanceRatio <= _maxScale))
            {
                _selectedScaleTransform.ScaleX = _selectedScaleTransform.ScaleY = initialScale * e.DistanceRatio;
            }
            else if (initialScale * e.DistanceRatio > 0.5 && (initialScale * e.DistanceRatio <= _maxScale + 1))
            {
                // Example: with initialScale 1, ratio 3.5 and current scale 3, the target is 3.5,
                // diff is 0.5 and the new scale is 3.05. With ratio 0.8 from scale 1, diff is -0.2
                // and the new scale is 0.98.
                double diff = initialScale * e.DistanceRatio - _selectedScaleTransform.ScaleX;
                _selectedScaleTransform.ScaleX = _selectedScaleTransform.ScaleY = _selectedScaleTransform.ScaleX + diff / 10;
            }
        }

        /// <summary>
        /// Settles the zoom when the fingers lift. The branch order matters: the full exit for a
        /// scale near 1 comes first and applies only without tap scaling. With tap scaling, a scale
        /// of 1.02 falls through to the last branch and is kept.
        /// </summary>
        private void PinchCompletedHandler(object sender, PinchGestureEventArgs e)
        {
            if (_selectedScaleTransform.ScaleX < 1.05 && !EnableTapScaling)
            {
                ResetScalingAnimation(new Duration(TimeSpan.FromMilliseconds(100)));
            }
            else if (_selectedScaleTransform.ScaleX >= _maxScale)
            {
                ResetScalingAnimation(new Duration(TimeSpan.FromMilliseconds(300)), _maxScale, false);
            }
            else if (_selectedScaleTransform.ScaleX <= 1)
            {
                // A scale at or below 1 returns to exactly 1 but stays in zoom mode, because
                // hideScaleTemplate is false.
                ResetScalingAnimation(new Duration(TimeSpan.FromMilliseconds(300)), 1, false);
            }
            else
            {
                ResetScalingAnimation(new Duration(TimeSpan.FromMilliseconds(300)), _selectedScaleTransform.ScaleX, false);
            }
        }

        /// <summary>
        /// Leaves zoom mode: the scale goes to 1 and the pan to 0, then the zoom layer fades out
        /// and the selected slot fades in.
        /// </summary>
        private void DoubleTapHandler(object sender, GestureEventArgs e)
        {
            if (EnableScaling && EnableTapScaling)
            {
                ResetScalingAnimation(new Duration(TimeSpan.FromMilliseconds(300)));
            }
        }

        /// <summary>
        /// Animates the zoom layer to scaleValue. With hideScaleTemplate true, the pan goes to 0,
        /// the layers cross-fade back after the scale animation, and IsScaled is cleared at once,
        /// before the animation runs. With it false, the pan is clamped into the limits and zoom
        /// mode stays on.
        /// </summary>
        public void ResetScalingAnimation(Duration duration, double scaleValue = 1, bool hideScaleTemplate = true)
        {
            Storyboard sb = new Storyboard();

            double translateX = 0;
            double translateY = 0;

            UpdateLeftMaxTranslateX();
            UpdateRightMaxTranslateX();

            // The limits and the 1.05 checks use the scale at the moment of the call, not
            // scaleValue. At a scale of 1.05 or below, the pan on that axis goes to 0.
            if (!hideScaleTemplate)
            {
                if (_selectedScaleTransform.ScaleX <= 1.05)
                {
                    translateX = 0;
                }
                else if (_selectedTranslateTransform.X <= -_leftMaxTranslateX)
                {
                    translateX = -_leftMaxTranslateX;
                }
                else if (_selectedTranslateTransform.X >= _rightMaxTranslateX)
                {
                    translateX = _rightMaxTranslateX;
                }
                else
                {
                    translateX = _selectedTranslateTransform.X;
                }

                UpdateTopMaxTranslateY();
                UpdateBottomMaxTranslateY();
                if (_selectedScaleTransform.ScaleY <= 1.05)
                {
                    translateY = 0;
                }
                else if (_selectedTranslateTransform.Y <= -_topMaxTranslateY)
                {
                    translateY = -_topMaxTranslateY;
                }
                else if (_selectedTranslateTransform.Y >= _bottomMaxTranslateY)
                {
                    translateY = _bottomMaxTranslateY;
                }
                else
                {
                    translateY = _selectedTranslateTransform.Y;
                }

                // Example: a 300 ms request becomes 600 ms.
                duration = duration.Add(new Duration(TimeSpan.FromMilliseconds(300)));
            }


            DoubleAnimation da1 = new DoubleAnimation();
            Storyboard.SetTarget(da1, _selectedScaleTransform);
            Storyboard.SetTargetProperty(da1, new PropertyPath(ScaleTransform.ScaleXProperty));
            da1.To = scaleValue;
            da1.Duration = duration;
            da1.EasingFunction = GetEasingToAnimation();
            sb.Children.Add(da1);

            DoubleAnimation da2 = new DoubleAnimation();
            Storyboard.SetTarget(da2, _selectedScaleTransform);
            Storyboard.SetTargetProperty(da2, new PropertyPath(ScaleTransform.ScaleYProperty));
            da2.To = scaleValue;
            da2.Duration = duration;
            da2.EasingFunction = GetEasingToAnimation();
            sb.Children.Add(da2);

            DoubleAnimation da3 = new DoubleAnimation();
            Storyboard.SetTarget(da3, _selectedTranslateTransform);
            Storyboard.SetTargetProperty(da3, new PropertyPath(TranslateTransform.XProperty));
            da3.To = translateX;

            da3.Duration = duration;
            da3.EasingFunction = GetEasingToAnimation();
            sb.Children.Add(da3);

            DoubleAnimation da4 = new DoubleAnimation();
            Storyboard.SetTarget(da4, _selectedTranslateTransform);
            Storyboard.SetTargetProperty(da4, new PropertyPath(TranslateTransform.YProperty));
            da4.To = translateY;
            da4.Duration = duration;
            da4.EasingFunction = GetEasingToAnimation();
            sb.Children.Add(da4);

            // Both fades start when the scale and pan animations end, because their BeginTime
            // equals that duration.
            if (hideScaleTemplate)
            {
                DoubleAnimation scaleContentFade = new DoubleAnimation();
                Storyboard.SetTarget(scaleContentFade, PART_ScaleContent);
                Storyboard.SetTargetProperty(scaleContentFade, new PropertyPath(ContentControl.OpacityProperty));
                scaleContentFade.To = 0.0;
                scaleContentFade.BeginTime = duration.TimeSpan;
                scaleContentFade.Duration = new Duration(TimeSpan.FromMilliseconds(100));
                sb.Children.Add(scaleContentFade);

                DoubleAnimation selectedContentFade = new DoubleAnimation();
                Storyboard.SetTarget(selectedContentFade, _selectedContentControl);
                Storyboard.SetTargetProperty(selectedContentFade, new PropertyPath(ContentControl.OpacityProperty));
                selectedContentFade.To = 1.0;
                selectedContentFade.BeginTime = duration.TimeSpan;
                selectedContentFade.Duration = new Duration(TimeSpan.FromMilliseconds(100));
                sb.Children.Add(selectedContentFade);

                IsScaled = false;
            }
            sb.Begin();
        }

        /// <summary>
        /// Ease-out with exponent 5: the animation covers most of its distance early and then
        /// settles slowly. A new instance is built for each animation.
        /// </summary>
        private IEasingFunction GetEasingToAnimation()
        {
            ExponentialEase e = new ExponentialEase();
            e.EasingMode = EasingMode.EaseOut;
            e.Exponent = 5;
            return e;
        }

        /// <summary>
        /// Turns one page forward by rotating the ring. The centered slot slides left, the right
        /// slot slides to the center and becomes _selectedContentControl, and the former left slot
        /// jumps without animation to the right. That slot is refilled with the next item only when
        /// the storyboard completes.
        /// </summary>
        private void SelectNextItem(int selectedIndex)
        {
            Storyboard sb = new Storyboard();
            ContentControl toContent = null;

            if (_selectedContentControl == PART_Content2)
            {
                _selectedContentControl = PART_Content3;
                toContent = PART_Content1;
                TranslateItem(_translateTransform2, -1, sb, true);
                TranslateItem(_translateTransform3, 0, sb, true);
                TranslateItem(_translateTransform1, 1, sb, false);
            }
            else if (_selectedContentControl == PART_Content3)
            {
                _selectedContentControl = PART_Content1;
                toContent = PART_Content2;
                TranslateItem(_translateTransform3, -1, sb, true);
                TranslateItem(_translateTransform1, 0, sb, true);
                TranslateItem(_translateTransform2, 1, sb, false);
            }
            else if (_selectedContentControl == PART_Content1)
            {
                _selectedContentControl = PART_Content2;
                toContent = PART_Content3;
                TranslateItem(_translateTransform1, -1, sb, true);
                TranslateItem(_translateTransform2, 0, sb, true);
                TranslateItem(_translateTransform3, 1, sb, false);
            }
            // With no centered slot, nothing is moved and animationStarted keeps its value.
            if (toContent != null)
            {
                sb.Begin();
                animationStarted = true;

                //Additional item will be shown in the next animation loop 
                sb.Completed += delegate (object s, EventArgs e)
                {
                    // selectedIndex is the new index passed in, so the right slot receives the
                    // item after it, and the zoom layer receives the newly selected item.
                    SetNextItem(toContent, selectedIndex);
                    PART_ScaleContent.Content = Collection[SelectedIndex];
                    animationStarted = false;

                    if (SelectionChanged != null)
                        SelectionChanged(null, null);
                };
            }
        }

        /// <summary>
        /// Mirror of SelectNextItem. The centered slot slides right, the left slot slides to the
        /// center, and the former right slot jumps to the left, where it is refilled with the
        /// previous item after the storyboard completes.
        /// </summary>
        private void SelectPrevItem(int selectedIndex)
        {
            Storyboard sb = new Storyboard();
            ContentControl toContent = null;
            if (_selectedContentControl == PART_Content2)
            {
                _selectedContentControl = PART_Content1;
                toContent = PART_Content3;

                TranslateItem(_translateTransform3, -1, sb, false);
                TranslateItem(_translateTransform1, 0, sb, true);
                TranslateItem(_translateTransform2, 1, sb, true);
            }
            else if (_selectedContentControl == PART_Content1)
            {
                _selectedContentControl = PART_Content3;
                toContent = PART_Content2;

                TranslateItem(_translateTransform2, -1, sb, false);
                TranslateItem(_translateTransform3, 0, sb, true);
                TranslateItem(_translateTransform1, 1, sb, true);

            }
            else if (_selectedContentControl == PART_Content3)
            {
                _selectedContentControl = PART_Content2;
                toContent = PART_Content1;

                TranslateItem(_translateTransform1, -1, sb, false);
                TranslateItem(_translateTransform2, 0, sb, true);
                TranslateItem(_translateTransform3, 1, sb, true);
            }
            // Unlike in SelectNextItem, the storyboard starts even when no slot is centered. In
            // that case toContent is null and SetPreviousItem does nothing with it.
            sb.Begin();
            animationStarted = true;
            sb.Completed += delegate (object s, EventArgs e)
            {
                //Additional item will be shown in the next animation loop
                SetPreviousItem(toContent, selectedIndex);
                animationStarted = false;
                PART_ScaleContent.Content = Collection[SelectedIndex];
                if (SelectionChanged != null)
                    SelectionChanged(null, null);
            };
        }

        /// <summary>
        /// Moves each slot to its place for the current center slot: the left neighbour to -1, the
        /// center to 0 and the right neighbour to +1, in TranslateItem's terms. It is used to snap
        /// back after a short drag and to place the slots after SetContents or a resize.
        /// </summary>
        private void ResetTranslateValue()
        {
            Storyboard sb = new Storyboard();

            if (_selectedContentControl == PART_Content2)
            {
                TranslateItem(_translateTransform1, -1, sb);
                TranslateItem(_translateTransform2, 0, sb);
                TranslateItem(_translateTransform3, 1, sb);
            }
            else if (_selectedContentControl == PART_Content3)
            {
                TranslateItem(_translateTransform2, -1, sb);
                TranslateItem(_translateTransform3, 0, sb);
                TranslateItem(_translateTransform1, 1, sb);
            }
            else if (_selectedContentControl == PART_Content1)
            {
                TranslateItem(_translateTransform3, -1, sb);
                TranslateItem(_translateTransform1, 0, sb);
                TranslateItem(_translateTransform2, 1, sb);
            }

            // animationStarted blocks drags and taps until the snap-back ends.
            sb.Begin();
            animationStarted = true;
            sb.Completed += delegate (object s, EventArgs e)
            {
                animationStarted = false;
            };
        }

        /// <summary>
        /// Puts one slot at -1 (left), 0 (center) or 1 (right); with width 480 and margin 10 these
        /// are -490, 0 and 490, and any other position maps to 0. A 300 ms animation is added to sb
        /// only when both animate and _animateTransition are true; otherwise X is set at once.
        /// </summary>
        private void TranslateItem(TranslateTransform cTransform, int position, Storyboard sb, bool animate = true)
        {
            if (cTransform != null)
            {
                double to = 0;

                switch (position)
                {
                    case (-1):
                        to = -1 * this.ActualWidth - _itemMargin;
                        break;
                    case (0):
                        to = 0;
                        break;
                    case (1):
                        to = this.ActualWidth + _itemMargin;
                        break;
                }

                if (!animate || !_animateTransition)
                {
                    cTransform.X = to;
                }
                else
                {
                    if (sb != null)
                    {
                        DoubleAnimation slideAnimation = new DoubleAnimation();
                        Storyboard.SetTarget(slideAnimation, cTransform);
                        Storyboard.SetTargetProperty(slideAnimation, new PropertyPath(TranslateTransform.XProperty));
                        slideAnimation.To = to;
                        slideAnimation.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 300));
                        sb.Children.Add(slideAnimation);
                    }
                }
            }
        }
        /// <summary>
        /// Wraps from the last index to 0: with 5 items, 2 gives 3 and 4 gives 0. Callers detect a
        /// wrap by the result not being greater than the input.
        /// </summary>
        int GetNextIndex(int selectedIndex)
        {
            if (selectedIndex < (Collection.Count - 1))
            {
                return selectedIndex + 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Wraps from 0 to Count - 1: with 5 items, 0 gives 4. A result that is not less than the
        /// input marks a wrap.
        /// </summary>
        int GetPreviousIndex(int selectedIndex)
        {
            if (selectedIndex > 0)
            {
                return selectedIndex - 1;
            }
            else
            {
                return Collection.Count - 1;
            }
        }

        /// <summary>
        /// Fills a right-hand slot with the item after selectedIndex. When that step would wrap and
        /// EnableRepeating is off, it empties and hides the slot instead. Example: with 5 items at
        /// index 4 the next index is 0, so the slot is hidden unless repeating is on.
        /// </summary>
        private void SetNextItem(ContentControl control, int selectedIndex)
        {
            if (control != null)
            {
                int nextIndex = GetNextIndex(selectedIndex);
                if (EnableRepeating || nextIndex > selectedIndex)
                {
                    control.Opacity = 1;
                    if (nextIndex > Collection.Count - 1)
                    {
                        nextIndex = 0;
                    }
                    control.Content = Collection[nextIndex];
                }
                else
                {
                    control.Content = null;
                    control.Opacity = 0;
                }
            }
        }

        /// <summary>
        /// Fills a left-hand slot with the item before selectedIndex, or empties and hides it on a
        /// wrap without EnableRepeating. With one item the previous index is 0, equal to the
        /// current one, so the slot is hidden, or shows the same item again when repeating is on.
        /// </summary>
        private void SetPreviousItem(ContentControl control, int selectedIndex)
        {
            if (control != null)
            {
                int previousIndex = GetPreviousIndex(selectedIndex);
                if (EnableRepeating || previousIndex < selectedIndex)
                {
                    control.Opacity = 1;
                    if (previousIndex > Collection.Count - 1)
                    {
                        previousIndex = 0;
                    }
                    control.Content = Collection[previousIndex];
                }
                else
                {
                    if (control != null)
                    {
                        control.Content = null;
                        control.Opacity = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the selected item in the center slot and in the zoom layer. An index past the end
        /// falls back to 0.
        /// </summary>
        private void SetCurrentItem(ContentControl control, int selectedIndex)
        {
            // Sets the opacity of the whole control, not of the slot.
            Opacity = 1;
            if (selectedIndex > Collection.Count - 1)
            {
                selectedIndex = 0;
            }
            if (control != null)
            {
                control.Content = Collection[selectedIndex];
                control.Opacity = 1;
            }
            PART_ScaleContent.Content = Collection[selectedIndex];
        }

        /// <summary>
        /// Rebuilds the ring around the middle slot. This runs only when the control is loaded, has
        /// a non-empty collection and all three slots, and has a positive width. A negative index
        /// is first corrected to 0, and that assignment re-enters OnSelectedIndexChanged, which fills
        /// the slots.
        /// </summary>
        private void SetContents()
        {
            if (_isLoaded && Collection != null && Collection.Count > 0 && PART_Content1 != null && PART_Content2 != null && PART_Content3 != null && this.ActualWidth > 0)
            {
                // The middle slot becomes the center again, so every rebuild undoes the ring's
                // rotation.
                _selectedContentControl = PART_Content2;

                if (SelectedIndex < 0)
                {
                    SelectedIndex = 0;
                    return;
                }

                SetPreviousItem(PART_Content1, SelectedIndex);
                SetCurrentItem(PART_Content2, SelectedIndex);
                SetNextItem(PART_Content3, SelectedIndex);
                // The slots go to -1, 0 and +1, and they slide only if _animateTransition is
                // already true.
                ResetTranslateValue();
            }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Any new list rebuilds the slots at the current SelectedIndex. Changes inside the same
        /// list are not observed.
        /// </summary>
        private static void OnCollectionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PageFlipper pv = sender as PageFlipper;
            if (pv != null)
            {
                pv.SetContents();
            }
        }

        /// <summary>
        /// A negative index clears the slots. Otherwise the size of the step decides the animation:
        /// +1 slides forward, -1 slides back, and anything else, including the first selection from
        /// -1, rebuilds through SetContents. Example: 3 to 4 calls SelectNextItem, while 4 to 0 is
        /// a step of -4 and rebuilds.
        /// </summary>
        private static void OnSelectedIndexChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PageFlipper pv = sender as PageFlipper;
            if (pv != null)
            {
                if (pv.SelectedIndex < 0)
                {
                    pv.ResetContent();
                    return;
                }
                int difference = (int)e.NewValue - (int)e.OldValue;
                if ((int)e.OldValue == -1)
                {
                    difference = 0;
                }
                if (difference == -1)
                {
                    pv.SelectPrevItem((int)e.NewValue);
                }
                else if (difference == 1)
                {
                    pv.SelectNextItem((int)e.NewValue);
                }
                else
                {
                    pv.SetContents();
                }
                // Set only after the change has been handled, so the first selection and the first
                // change after a resize place the slots without sliding, and later changes slide.
                pv._animateTransition = true;
            }
        }

        /// <summary>
        /// Empties the three slots and forgets the center slot, so the next SetContents starts from
        /// the middle slot. The zoom layer's content is left unchanged.
        /// </summary>
        private void ResetContent()
        {
            _animateTransition = false;
            _selectedContentControl = null;
            if (PART_Content1 != null)
                PART_Content1.Content = null;
            if (PART_Content2 != null)
                PART_Content2.Content = null;
            if (PART_Content3 != null)
                PART_Content3.Content = null;
        }

        /// <summary>
        /// Switches the scaling gestures on or off right away. Drag handling is unaffected.
        /// </summary>
        private static void OnEnableScalingChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PageFlipper pv = sender as PageFlipper;
            if (pv != null)
            {
                if (pv.EnableScaling)
                    pv.EnableContentScaling();
                else
                    pv.DissableContentScaling();
            }
        }

        #endregion Private Statix Methods
    }
}
