/*
 * Nine press actions, one for each keypad flag except hasText.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECNumericKeypadAction
    {
        pressAsterisk,
        pressBackspace,
        pressClear,
        pressComma,
        pressEnter,
        pressHyphen,
        pressNumber,
        pressPeriod,
        pressPound
    }

}
