/*
 * Implements a clickable templated control that swaps its current background brush between a
 * normal brush and a focus brush as it gains or loses keyboard focus and as the mouse enters or
 * leaves it. Focus and hover both write the same property, so whichever of lost focus or mouse
 * leave arrives last restores the normal brush. A press is swallowed on mouse down, and the click
 * is raised as a bubbling routed event on mouse up.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;


namespace Installer.CustomControl
{
    public class CCButton : Control
    {
        #region BackgroundDependencyProperty

        /// <summary>
        /// This is the brush the handlers below overwrite, and the normal and focus brushes are
        /// only sources to copy from. Its default equals the normal default, so an untouched button
        /// starts in the normal look. Changing CCButtonNormalBackground later does not update it
        /// until the next lost focus or mouse leave.
        /// </summary>
        public static readonly DependencyProperty CCButtonContentBackgroundProperty
            = DependencyProperty.Register("CCButtonContentBackground", typeof(Brush), typeof(CCButton),
            new PropertyMetadata(new BrushConverter().ConvertFrom("#B32216")));

        public static readonly DependencyProperty CCButtonNormalBackgroundProperty
            = DependencyProperty.Register("CCButtonNormalBackground", typeof(Brush), typeof(CCButton),
                new PropertyMetadata(new BrushConverter().ConvertFrom("#B32216"))
            );

        public static readonly DependencyProperty CCButtonFocusBackgroundProperty
            = DependencyProperty.Register("CCButtonFocusBackground", typeof(Brush), typeof(CCButton),
                new PropertyMetadata(new BrushConverter().ConvertFrom("#A01E13"))
            );

        [Description("当前背景色")]
        public Brush CCButtonContentBackground
        {
            get { return (Brush)GetValue(CCButtonContentBackgroundProperty); }
            set { SetValue(CCButtonContentBackgroundProperty, value); }
        }

        [Description("默认背景色")]
        public Brush CCButtonNormalBackground
        {
            get { return (Brush)GetValue(CCButtonNormalBackgroundProperty); }
            set { SetValue(CCButtonNormalBackgroundProperty, value); }
        }

        [Description("焦点背景色")]
        public Brush CCButtonFocusBackground
        {
            get { return (Brush)GetValue(CCButtonFocusBackgroundProperty); }
            set { SetValue(CCButtonFocusBackgroundProperty, value); }
        }

        #endregion

        #region Content

        /// <summary>
        /// This is registered with no default metadata, so ContentText is null until set.
        /// </summary>
        public static readonly DependencyProperty ContentTextProperty
            = DependencyProperty.Register("ContentText", typeof(String), typeof(CCButton));

        public string ContentText
        {
            get { return (string)GetValue(ContentTextProperty); }
            set { SetValue(ContentTextProperty, value); }
        }

        #endregion

        #region Focus
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            this.CCButtonContentBackground = this.CCButtonFocusBackground;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            this.CCButtonContentBackground = this.CCButtonNormalBackground;
        }
        #endregion

        #region OnMouse
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            this.CCButtonContentBackground = this.CCButtonFocusBackground;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            this.CCButtonContentBackground = this.CCButtonNormalBackground;
        }
        #endregion

        #region Mouse on Control 
        /// <summary>
        /// Marking the press handled stops it from bubbling to ancestors, and the click itself
        /// waits for mouse up.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Any mouse button released over the control counts, and nothing here ties it to an
        /// earlier press. The focus brush is set before the event is raised, so click handlers see
        /// it and may overwrite it.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            this.CCButtonContentBackground = this.CCButtonFocusBackground;

            //引发点击事件
            OnCCButtonClick();

            e.Handled = true;
        }
        #endregion

        #region CCButton点击事件

        /// <summary>
        /// Bubble routing lets one handler on an ancestor serve many buttons, reading the sender
        /// from the event source.
        /// </summary>
        public static readonly RoutedEvent CCButtonClickEvent
            = EventManager.RegisterRoutedEvent("CCButtonClick",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CCButton));

        [Description("点击事件")]
        public event RoutedEventHandler CCButtonClick
        {
            add { AddHandler(CCButtonClickEvent, value); }
            remove { RemoveHandler(CCButtonClickEvent, value); }
        }

        protected virtual void OnCCButtonClick()
        {
            RoutedEventArgs newEvent = new RoutedEventArgs(CCButtonClickEvent);
            this.RaiseEvent(newEvent);
        }

        #endregion

        #region constructor

        /// <summary>
        /// Overriding the default style key makes WPF look up a style keyed by the CCButton type
        /// instead of inheriting Control's, and that style is where the template comes from.
        /// </summary>
        static CCButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CCButton),
                new FrameworkPropertyMetadata(typeof(CCButton)));
        }

        #endregion
    }
}
