/*
 * Setting definition provider for the module, whose Define method registers no settings.
 */
using Volo.Abp.Localization;
using Volo.Abp.Settings;



namespace QuaviNia.XTime.CreditCard.Settings;

public class CreditCardSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}
