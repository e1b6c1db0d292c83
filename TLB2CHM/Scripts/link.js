// Running head: the top row of the banner (div#bannerrow1) and the title row take the full width
// of the window, so their colour runs across it.
function widenBanner()
{
	var ids = ["bannerrow1", "TitleRow"];
	for (var i = 0; i < ids.length; i++)
	{
		var row = document.getElementById(ids[i]);
		if (row)
			row.style.width = document.body.clientWidth + "px";
	}
}
if (window.addEventListener)
{
	window.addEventListener("load", widenBanner, false);
	window.addEventListener("resize", widenBanner, false);
}
else
{
	window.attachEvent("onload", widenBanner);
	window.attachEvent("onresize", widenBanner);
}
