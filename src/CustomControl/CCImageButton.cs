/*
 * Implements an image button that keeps three parallel sets of values: image, background brush and
 * opacity, each with a current, a normal and a focus member. Focus, hover and the IsCheckedThis
 * flag copy either the whole focus set or the whole normal set into the current members. While
 * IsCheckedThis is true, losing focus or the mouse leaving keeps the focus set, so the button
 * stays highlighted as selected. A press is swallowed on mouse down and a bubbling click event is
 * raised on mouse up. The control never changes IsCheckedThis itself, so outside code must set it
 * to select or clear a button.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

namespace Installer.CustomControl
{
    public class CCImageButton : Control
    {
        #region IsChecked
        /// <summary>
        /// WPF calls the callback only when the effective value changes, so setting true on an
        /// already checked button applies nothing again.
        /// </summary>
        public static readonly DependencyProperty IsCheckedThisProperty
            = DependencyProperty.Register("IsCheckedThis", typeof(bool), typeof(CCImageButton),
             new PropertyMetadata(false, new PropertyChangedCallback(IsCheckedThisPropertyChanged)));

        [Description("是否保持选中当前按钮")]
        public bool IsCheckedThis
        {
            get { return (bool)GetValue(IsCheckedThisProperty); }
            set { SetValue(IsCheckedThisProperty, value); }
        }

        /// <summary>
        /// This applies a whole set at once, regardless of focus or hover. For example, clearing
        /// the flag while the mouse is over the button shows the normal set until the next mouse
        /// enter or got focus.
        /// </summary>
        public static void IsCheckedThisPropertyChanged(Object sender, DependencyPropertyChangedEventArgs args)
        {
            CCImageButton ccImageButton = sender as CCImageButton;

            bool? isChecked = args.NewValue as bool?;

            if (isChecked != null)
            {
                if (isChecked == true)
                {
                    ccImageButton.ContentImage = ccImageButton.FocusImage;
                    ccImageButton.CCImageButtonContentBackground = ccImageButton.CCImageButtonFocusBackground;
                    ccImageButton.ContentOpacity = ccImageButton.FocusOpacity;
                }
                else
                {
                    ccImageButton.ContentImage = ccImageButton.NormalImage;
                    ccImageButton.CCImageButtonContentBackground = ccImageButton.CCImageButtonNormalBackground;
                    ccImageButton.ContentOpacity = ccImageButton.NormalOpacity;
                }

            }
        }
        #endregion

        #region BackgroundDependencyProperty
        /// <summary>
        /// new CornerRadius(2) gives all four corners a radius of 2.
        /// </summary>
        public static readonly DependencyProperty BackgroundCornerRadiusProperty
            = DependencyProperty.Register("BackgroundCornerRadius", typeof(System.Windows.CornerRadius), typeof(CCImageButton), 
            new PropertyMetadata(new CornerRadius(2)));
        [Description("背景圆角角度")]
        public CornerRadius BackgroundCornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(BackgroundCornerRadiusProperty);
            }
            set
            {
                SetValue(BackgroundCornerRadiusProperty, value);
            }
        }


        /// <summary>
        /// The current brush starts Transparent like the normal default, while the focus default
        /// differs, so only focus, hover or checking changes the background.
        /// </summary>
        public static readonly DependencyProperty CCImageButtonContentBackgroundProperty
            = DependencyProperty.Register("CCImageButtonContentBackground", typeof(Brush), typeof(CCImageButton), 
            new PropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty CCImageButtonNormalBackgroundProperty
            = DependencyProperty.Register("CCImageButtonNormalBackground", typeof(Brush), typeof(CCImageButton), 
                new PropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty CCImageButtonFocusBackgroundProperty
            = DependencyProperty.Register("CCImageButtonFocusBackground", typeof(Brush), typeof(CCImageButton), 
                new PropertyMetadata(new BrushConverter().ConvertFrom("#ffee2c2c")));


        [Description("当前背景色")]
        public Brush CCImageButtonContentBackground
        {
            get { return (Brush)GetValue(CCImageButtonContentBackgroundProperty); }
            set { SetValue(CCImageButtonContentBackgroundProperty, value); }
        }

        [Description("默认背景色")]
        public Brush CCImageButtonNormalBackground
        {
            get { return (Brush)GetValue(CCImageButtonNormalBackgroundProperty); }
            set { SetValue(CCImageButtonNormalBackgroundProperty, value); }
        }

        [Description("焦点背景色")]
        public Brush CCImageButtonFocusBackground
        {
            get { return (Brush)GetValue(CCImageButtonFocusBackgroundProperty); }
            set { SetValue(CCImageButtonFocusBackgroundProperty, value); }
        }


        /// <summary>
        /// The defaults are written as 1.0 because a dependency property's default must be of the
        /// registered type, and an int literal 1 would fail registration for a Double property.
        /// </summary>
        public static readonly DependencyProperty ContentOpacityProperty
            = DependencyProperty.Register("ContentOpacity", typeof(Double), typeof(CCImageButton),
                new PropertyMetadata(1.0));

        public static readonly DependencyProperty NormalOpacityProperty
            = DependencyProperty.Register("NormalOpacity", typeof(Double), typeof(CCImageButton),
                new PropertyMetadata(1.0)
            );

        public static readonly DependencyProperty FocusOpacityProperty
            = DependencyProperty.Register("FocusOpacity", typeof(Double), typeof(CCImageButton),
                new PropertyMetadata(1.0)
            );


        [Description("当前透明度")]
        public double ContentOpacity
        {
            get { return (Double)GetValue(ContentOpacityProperty); }
            set { SetValue(ContentOpacityProperty, value); }
        }

        [Description("默认透明度")]
        public Double NormalOpacity
        {
            get { return (Double)GetValue(NormalOpacityProperty); }
            set { SetValue(NormalOpacityProperty, value); }
        }

        [Description("焦点透明度")]
        public Double FocusOpacity
        {
            get { return (Double)GetValue(FocusOpacityProperty); }
            set { SetValue(FocusOpacityProperty, value); }
        }


        #endregion

        #region ContentImage

        /// <summary>
        /// Unlike the brush and opacity, the current image has no default, and nothing copies
        /// NormalImage into it when the control is created. It therefore stays null until a focus,
        /// mouse or IsCheckedThis change assigns it.
        /// </summary>
        public static readonly DependencyProperty ContentImageProperty
            = DependencyProperty.Register("ContentImage", typeof(ImageSource), typeof(CCImageButton));

        public static readonly DependencyProperty NormalImageProperty
            = DependencyProperty.Register("NormalImage", typeof(ImageSource), typeof(CCImageButton));

        public static readonly DependencyProperty FocusImageProperty
            = DependencyProperty.Register("FocusImage", typeof(ImageSource), typeof(CCImageButton));

        [Description("当前图片")]
        public ImageSource ContentImage
        {
            get { return (ImageSource)GetValue(ContentImageProperty); }
            set { SetValue(ContentImageProperty, value); }
        }

        [Description("默认图片")]
        public ImageSource NormalImage
        {
            get { return (ImageSource)GetValue(NormalImageProperty); }
            set { SetValue(NormalImageProperty, value); }
        }

        [Description("焦点图片")]
        public ImageSource FocusImage
        {
            get { return (ImageSource)GetValue(FocusImageProperty); }
            set { SetValue(FocusImageProperty, value); }
        }

        #endregion

        #region ImageSize
        /// <summary>
        /// The (Double) cast matters for the same reason as the opacity defaults: an int 20 does
        /// not match the registered Double type.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty
            = DependencyProperty.Register("ImageWidth", typeof(Double), typeof(CCImageButton),
                new PropertyMetadata((Double)20));

        public static readonly DependencyProperty ImageHeightProperty
            = DependencyProperty.Register("ImageHeight", typeof(Double), typeof(CCImageButton),
                new PropertyMetadata((Double)20)
            );

        [Description("图片宽度")]
        public Double ImageWidth
        {
            get { return (Double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        [Description("图片高度")]
        public Double ImageHeight
        {
            get { return (Double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }
        #endregion

        #region Focus
        /// <summary>
        /// Gaining focus always applies the focus set, whether or not the button is checked.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            this.ContentImage = this.FocusImage;
            this.CCImageButtonContentBackground = this.CCImageButtonFocusBackground;
            this.ContentOpacity = this.FocusOpacity;
        }

        /// <summary>
        /// A checked button keeps the focus set when focus moves away, while an unchecked one
        /// returns to normal even if the mouse is still over it.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (this.IsCheckedThis)
            {
                this.ContentImage = this.FocusImage;
                this.CCImageButtonContentBackground = this.CCImageButtonFocusBackground;
                this.ContentOpacity = this.FocusOpacity;
            }
            else
            {
                this.ContentImage = this.NormalImage;
                this.CCImageButtonContentBackground = this.CCImageButtonNormalBackground;
                this.ContentOpacity = this.NormalOpacity;
            }
        }
        #endregion

        #region CCImageButton点击事件

        public static readonly RoutedEvent CCImageButtonClickEvent
            = EventManager.RegisterRoutedEvent("CCImageButtonClick",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CCImageButton));

        [Description("点击事件")]
        public event RoutedEventHandler CCImageButtonClick
        {
            add { AddHandler(CCImageButtonClickEvent, value); }
            remove { RemoveHandler(CCImageButtonClickEvent, value); }
        }

        /// <summary>
        /// This is virtual so a subclass can act on the click before raising it or instead of
        /// raising it, and RaiseEvent sets the event source to this button.
        /// </summary>
        protected virtual void OnCCImageButtonClick()
        {
            RoutedEventArgs newEvent = new RoutedEventArgs(CCImageButtonClickEvent);
            this.RaiseEvent(newEvent);
        }

        #endregion

        #region OnMouse
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            this.ContentImage = this.FocusImage;
            this.CCImageButtonContentBackground = this.CCImageButtonFocusBackground;
            this.ContentOpacity = this.FocusOpacity;
        }

        /// <summary>
        /// For example, with IsCheckedThis true, hovering and then leaving keeps the focus image,
        /// brush and opacity. With it false, leaving restores the normal set even while the button
        /// still holds keyboard focus.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            if (!this.IsCheckedThis)
            {
                this.ContentImage = this.NormalImage;
                this.CCImageButtonContentBackground = this.CCImageButtonNormalBackground;
                this.ContentOpacity = this.NormalOpacity;
            }
            else
            {
                this.ContentImage = this.FocusImage;
                this.CCImageButtonContentBackground = this.CCImageButtonFocusBackground;
                this.ContentOpacity = this.FocusOpacity;
            }
        }
        #endregion

        #region onMouse on Control 
        /// <summary>
        /// Handling the press stops it from bubbling, and the click waits for mouse up.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// For an unchecked button only the brush and opacity are set to the focus values, and the
        /// image is left as mouse enter set it. A checked button already shows the focus set. The
        /// click is raised after these assignments, so a handler that sets IsCheckedThis decides
        /// the final look.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (!this.IsCheckedThis)
            {
                this.CCImageButtonContentBackground = this.CCImageButtonFocusBackground;
                this.ContentOpacity = this.FocusOpacity;
            }

            //引发点击事件
            OnCCImageButtonClick();

            e.Handled = true;
        }
        #endregion

        #region constructor
        /// <summary>
        /// This makes WPF look up a style keyed by the CCImageButton type, so the control gets its
        /// template from that style rather than from Control's.
        /// </summary>
        static CCImageButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CCImageButton),
                new FrameworkPropertyMetadata(typeof(CCImageButton)));
        }

        #endregion

    }

}
