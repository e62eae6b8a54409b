/*
 * Maps each TransitionType value to a toolkit transition element configured with the matching
 * mode, and can start that transition on any UI element. CreateTransition is a switch over the
 * enumeration. Each case calls one of six small factories that set Mode on a new RollTransition,
 * RotateTransition, SlideTransition, SwivelTransition, TurnstileTransition or
 * TurnstileFeatherTransition. DoTransition builds the element, asks it for an ITransition bound to
 * the target and begins it at once. A TransitionType with no case yields null, and DoTransition
 * then does nothing.
 */
namespace GamesHub.View
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using Microsoft.Phone.Controls;

    public static class TransitionHelper
    {
        private const string ComponentName = "TransitionHelper";

        /// <summary>
        /// Starts the animation immediately and does not return the ITransition, so callers cannot
        /// wait for its completion or stop it.
        /// </summary>
        public static void DoTransition(UIElement element, TransitionType transitionType)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            TransitionElement transitionElement = CreateTransition(transitionType);

            if (transitionElement != null)
            {
                // A new transition element and ITransition are built on every call; nothing is
                // cached between calls or elements.
                ITransition transition = transitionElement.GetTransition(element);
                transition.Begin();
            }
        }

        /// <summary>
        /// Each enum name encodes the family, the direction and the sense of turn or fade. For
        /// example, Rotate_In90_CCW becomes a RotateTransition with In90Counterclockwise, and
        /// Slide_Left_FadeOut becomes a SlideTransition with SlideLeftFadeOut.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Alternate to Enum.Parse(string)")]
        public static TransitionElement CreateTransition(TransitionType transitionType)
        {
            // Stays null for any value not listed below, including integers cast to TransitionType
            // that match no member.
            TransitionElement transitionElement = null;

            switch (transitionType)
            {
                // Roll has no mode, so it is the only case that uses a parameterless factory.
                case TransitionType.Roll:
                    transitionElement = CreateRollTransition();
                    break;
                // The eight Rotate cases cover in and out, 90 and 180 degrees, clockwise and
                // counterclockwise.
                case TransitionType.Rotate_In90_CW:
                    transitionElement = CreateRotateTransition(RotateTransitionMode.In90Clockwise);
                    break;
                case TransitionType.Rotate_In90_CCW:
                    transitionElement = CreateRotateTransition(RotateTransitionMode.In90Counterclockwise);
                    break;
                case TransitionType.Rotate_In180_CW:
                    transitionElement = CreateRotateTransition(RotateTransitionMode.In180Clockwise);
                    break;
                case TransitionType.Rotate_In180_CCW:
                    transitionElement = CreateRotateTransition(RotateTransitionMode.In180Counterclockwise);
                    break;
                case TransitionType.Rotate_Out90_CW:
                    transitionElement = CreateRotateTransition(RotateTransitionMode.Out90Clockwise);
                    break;
                case TransitionType.Rotate_Out90_CCW:
                    transitionElement = CreateRotateTransition(RotateTransitionMode.Out90Counterclockwise);
                    break;
                case TransitionType.Rotate_Out180_CW:
                    transitionElement = CreateRotateTransition(RotateTransitionMode.Out180Clockwise);
                    break;
                case TransitionType.Rotate_Out180_CCW:
                    transitionElement = CreateRotateTransition(RotateTransitionMode.Out180Counterclockwise);
                    break;
                // The Slide cases pair each of four directions with fade in or fade out, eight
                // cases in all.
                case TransitionType.Slide_Up_FadeIn:
                    transitionElement = CreateSlideTransition(SlideTransitionMode.SlideUpFadeIn);
                    break;
                case TransitionType.Slide_Up_FadeOut:
                    transitionElement = CreateSlideTransition(SlideTransitionMode.SlideUpFadeOut);
                    break;
                case TransitionType.Slide_Down_FadeIn:
                    transitionElement = CreateSlideTransition(SlideTransitionMode.SlideDownFadeIn);
                    break;
                case TransitionType.Slide_Down_FadeOut:
                    transitionElement = CreateSlideTransition(SlideTransitionMode.SlideDownFadeOut);
                    break;
                case TransitionType.Slide_Left_FadeIn:
                    transitionElement = CreateSlideTransition(SlideTransitionMode.SlideLeftFadeIn);
                    break;
                case TransitionType.Slide_Left_FadeOut:
                    transitionElement = CreateSlideTransition(SlideTransitionMode.SlideLeftFadeOut);
                    break;
                case TransitionType.Slide_Right_FadeIn:
                    transitionElement = CreateSlideTransition(SlideTransitionMode.SlideRightFadeIn);
                    break;
                case TransitionType.Slide_Right_FadeOut:
                    transitionElement = CreateSlideTransition(SlideTransitionMode.SlideRightFadeOut);
                    break;
                // Swivel has full-screen, forward and backward variants, each with in and out.
                case TransitionType.Swivel_FullScreen_In:
                    transitionElement = CreateSwivelTransition(SwivelTransitionMode.FullScreenIn);
                    break;
                case TransitionType.Swivel_FullScreen_Out:
                    transitionElement = CreateSwivelTransition(SwivelTransitionMode.FullScreenOut);
                    break;
                case TransitionType.Swivel_Forward_In:
                    transitionElement = CreateSwivelTransition(SwivelTransitionMode.ForwardIn);
                    break;
                case TransitionType.Swivel_Forward_Out:
                    transitionElement = CreateSwivelTransition(SwivelTransitionMode.ForwardOut);
                    break;
                case TransitionType.Swivel_Backward_In:
                    transitionElement = CreateSwivelTransition(SwivelTransitionMode.BackwardIn);
                    break;
                case TransitionType.Swivel_Backward_Out:
                    transitionElement = CreateSwivelTransition(SwivelTransitionMode.BackwardOut);
                    break;
                // Turnstile has forward and backward, each with in and out; the Feather cases
                // below mirror these four with their own mode enumeration.
                case TransitionType.Turnstile_Forward_In:
                    transitionElement = CreateTurnstileTransition(TurnstileTransitionMode.ForwardIn);
                    break;
                case TransitionType.Turnstile_Forward_Out:
                    transitionElement = CreateTurnstileTransition(TurnstileTransitionMode.ForwardOut);
                    break;
                case TransitionType.Turnstile_Backward_In:
                    transitionElement = CreateTurnstileTransition(TurnstileTransitionMode.BackwardIn);
                    break;
                case TransitionType.Turnstile_Backward_Out:
                    transitionElement = CreateTurnstileTransition(TurnstileTransitionMode.BackwardOut);
                    break;
                case TransitionType.Turnstile_Feather_Forward_In:
                    transitionElement = CreateTurnstileFeatherTransition(TurnstileFeatherTransitionMode.ForwardIn);
                    break;
                case TransitionType.Turnstile_Feather_Forward_Out:
                    transitionElement = CreateTurnstileFeatherTransition(TurnstileFeatherTransitionMode.ForwardOut);
                    break;
                case TransitionType.Turnstile_Feather_Backward_In:
                    transitionElement = CreateTurnstileFeatherTransition(TurnstileFeatherTransitionMode.BackwardIn);
                    break;
                case TransitionType.Turnstile_Feather_Backward_Out:
                    transitionElement = CreateTurnstileFeatherTransition(TurnstileFeatherTransitionMode.BackwardOut);
                    break;
            }
            
            return transitionElement;
        }

        /// <summary>
        /// Each factory returns a new instance typed as the TransitionElement base class, so every
        /// case in the switch can assign to the same local.
        /// </summary>
        private static TransitionElement CreateRollTransition()
        {
            return new RollTransition();
        }

        /// <summary>
        /// The object initializer sets Mode before the element is returned, so the transition never
        /// runs with its default mode; the factories below follow the same pattern.
        /// </summary>
        private static TransitionElement CreateRotateTransition(RotateTransitionMode mode)
        {
            return new RotateTransition()
            {
                Mode = mode
            };
        }

        /// <summary>
        /// Slide modes combine a direction with a fade in or fade out.
        /// </summary>
        private static TransitionElement CreateSlideTransition(SlideTransitionMode mode)
        {
            return new SlideTransition()
            {
                Mode = mode
            };
        }

        /// <summary>
        /// Swivel modes set whether the element enters or leaves and whether the motion is
        /// full-screen, forward or backward.
        /// </summary>
        private static TransitionElement CreateSwivelTransition(SwivelTransitionMode mode)
        {
            return new SwivelTransition()
            {
                Mode = mode
            };
        }

        /// <summary>
        /// Turnstile modes set forward or backward and in or out.
        /// </summary>
        private static TransitionElement CreateTurnstileTransition(TurnstileTransitionMode mode)
        {
            return new TurnstileTransition()
            {
                Mode = mode
            };
        }

        /// <summary>
        /// TurnstileFeatherTransition takes TurnstileFeatherTransitionMode rather than
        /// TurnstileTransitionMode, although the value names match.
        /// </summary>
        private static TransitionElement CreateTurnstileFeatherTransition(TurnstileFeatherTransitionMode mode)
        {
            return new TurnstileFeatherTransition()
            {
                Mode = mode
            };
        }
    }
}
