/*
 * Enumerates the transition animation kinds, grouped by motion: rotate, slide, swivel, turnstile
 * and feathered turnstile, plus None and Roll.
 */
using System.Windows;

namespace GamesHub.View
{
    public enum TransitionType
    {
        /// <summary>
        /// None comes first, so it is the default value (0) of an unset TransitionType.
        /// </summary>
        None,
        Roll,
        /// <summary>
        /// Rotate values combine an angle (90 or 180) with a direction (CW or CCW); the Out group
        /// repeats the In group's order.
        /// </summary>
        Rotate_In90_CW,
        Rotate_In90_CCW,
        Rotate_In180_CW,
        Rotate_In180_CCW,

        Rotate_Out90_CW,
        Rotate_Out90_CCW,
        Rotate_Out180_CW,
        Rotate_Out180_CCW,
        
        Slide_Up_FadeIn,
        Slide_Up_FadeOut,

        Slide_Down_FadeIn,
        Slide_Down_FadeOut,
        
        Slide_Left_FadeIn,
        Slide_Left_FadeOut,
        
        Slide_Right_FadeIn,
        Slide_Right_FadeOut,
        
        Swivel_FullScreen_In,
        Swivel_FullScreen_Out,
        
        Swivel_Forward_In,
        Swivel_Forward_Out,
        
        Swivel_Backward_In,
        Swivel_Backward_Out,
        
        Turnstile_Forward_In,
        Turnstile_Forward_Out,
        
        Turnstile_Backward_In,
        Turnstile_Backward_Out,
        
        Turnstile_Feather_Forward_In,
        Turnstile_Feather_Forward_Out,
        
        Turnstile_Feather_Backward_In,
        Turnstile_Feather_Backward_Out
    };
}
