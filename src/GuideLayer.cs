// The guide steps name the guide layer's type GuideLayer (Guide1GuideStep3, Guide6GuideStep1): it is
// GuideUI.GuideNodeLayer, the type of Global.GuideLayer.
global using GuideLayer = GuideUI.GuideNodeLayer;
