// Page start-up: the banner (div#nsbanner) stays at the top of the window while the topic text
// (div#nstext) scrolls beneath it.
function resizeText()
{
	var banner = document.getElementById("nsbanner");
	var text = document.getElementById("nstext");
	if (!banner || !text)
		return;
	document.body.style.overflow = "hidden";
	text.style.overflow = "auto";
	text.style.height = Math.max(document.body.clientHeight - banner.offsetHeight, 0) + "px";
}
if (window.addEventListener)
{
	window.addEventListener("load", resizeText, false);
	window.addEventListener("resize", resizeText, false);
}
else
{
	window.attachEvent("onload", resizeText);
	window.attachEvent("onresize", resizeText);
}
